namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// Raised with the sender and the item value change details.
    /// </summary>
    public delegate void ItemValueChangedEventHandler(object sender,ItemValueChangedArgs e);
   
}
