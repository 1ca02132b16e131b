namespace RuntimeSupport.Events
{
	/// <summary>
	/// The argument type n.ax is used exactly as it stands.
	/// </summary>
	internal delegate void InternalEventHandler(object sender, n.ax e);
}
