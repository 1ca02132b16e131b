using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using App.Docking2;
using Rendering;
using ZalveZa.Jalnelia.Internal.SharedHelpers;

namespace ControlLayout
{
	/// <summary>
	/// Provides methods to retrieve information about the host environment of a control.
	/// </summary>
	internal partial class ControlHost2 : Disposable
	{
		#region Events

		/// <summary>
		/// Adds a handler that fires when the size of the host control has been changed.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void AddSizeChanged( EventHandler value )
		{
			// Lock-free add. The handler list is rebuilt and swapped in only if the field still
			// holds the list that was read. If another thread swapped it in between, the loop
			// retries with the newer list, so no concurrent add or remove is lost.
			EventHandler current = this.HostSizeChanged_Public,
				expected;

			do
			{
				expected = current;
				current = Interlocked.CompareExchange(
					ref this.HostSizeChanged_Public,
					( EventHandler )CombineHandlers( expected, value ),
					expected );
			}
			while( !ReferenceEquals( current, expected ) );
		}

		/// <summary>
		/// Removes a handler that fires when the size of the host control has been changed.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void RemoveSizeChanged( EventHandler value )
		{
			// Lock-free remove, using the same retry loop as AddSizeChanged. Removing a handler
			// that is not in the list leaves the list unchanged.
			EventHandler current = this.HostSizeChanged_Public,
				expected;

			do
			{
				expected = current;
				current = Interlocked.CompareExchange(
					ref this.HostSizeChanged_Public,
					( EventHandler )RemoveHandler( expected, value ),
					expected );
			}
			while( !ReferenceEquals( current, expected ) );
		}

		/// <summary>
		/// Adds a handler that fires when the location of the host control has been changed.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void AddMove( EventHandler value )
		{
			EventHandler current = this.HostLocationChanged_Public,
				expected;

			do
			{
				expected = current;
				current = Interlocked.CompareExchange(
					ref this.HostLocationChanged_Public,
					( EventHandler )CombineHandlers( expected, value ),
					expected );
			}
			while( !ReferenceEquals( current, expected ) );
		}

		/// <summary>
		/// Removes a handler that fires when the location of the host control has been changed.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void RemoveMove( EventHandler value )
		{
			EventHandler current = this.HostLocationChanged_Public,
				expected;

			do
			{
				expected = current;
				current = Interlocked.CompareExchange(
					ref this.HostLocationChanged_Public,
					( EventHandler )RemoveHandler( expected, value ),
					expected );
			}
			while( !ReferenceEquals( current, expected ) );
		}

		/// <summary>
		/// Adds a handler that fires when the visible state of the host control has been changed.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void AddVisibleChanged( EventHandler value )
		{
			EventHandler current = this.HostVisibleChanged_Public,
				expected;

			do
			{
				expected = current;
				current = Interlocked.CompareExchange(
					ref this.HostVisibleChanged_Public,
					( EventHandler )CombineHandlers( expected, value ),
					expected );
			}
			while( !ReferenceEquals( current, expected ) );
		}

		/// <summary>
		/// Removes a handler that fires when the visible state of the host control has been changed.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void RemoveVisibleChanged( EventHandler value )
		{
			EventHandler current = this.HostVisibleChanged_Public,
				expected;

			do
			{
				expected = current;
				current = Interlocked.CompareExchange(
					ref this.HostVisibleChanged_Public,
					( EventHandler )RemoveHandler( expected, value ),
					expected );
			}
			while( !ReferenceEquals( current, expected ) );
		}

		#endregion

		#region PInvoked Functions

#pragma warning disable 0169

		public struct NativeRect
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
		/// <summary>
		/// This structure is also marshalled by position, so its field order must stay as it is.
		/// </summary>
		private struct NativeTitleBarInfo
		{
			public int Size;
			public NativeRect TitleBarRect;
			public int State0;
			public int State1;
			public int State2;
			public int State3;
			public int State4;
			public int State5;
		}

		[DllImport( "User32", EntryPoint = "GetTitleBarInfo" )]
		private static extern bool GetTitleBarInfo( IntPtr HWND, ref NativeTitleBarInfo pti );

		/// <summary>
		/// The field order and types follow the native window info layout, because the structure is
		/// marshalled by position. Reordering or retyping the fields would shift every value after
		/// the change.
		/// </summary>
		private struct NativeWindowInfo
		{
			public int Size;
			public NativeRect WindowRect;
			public NativeRect ClientRect;
			public int Style;
			public int ExtendedStyle;
			public int WindowStatus;
			public int BorderWidth;
			public int BorderHeight;
			public short WindowType;
			public short CreatorVersion;
		}

		[DllImport( "User32", EntryPoint = "GetWindowInfo" )]
		private static extern bool GetWindowInfo( IntPtr HWND, ref NativeWindowInfo pwi );

		[DllImport( "User32", EntryPoint = "IsWindowVisible" )]
		private static extern bool IsWindowVisible( IntPtr HWND );

		[DllImport( "User32", EntryPoint = "WindowFromPoint" )]
		private static extern IntPtr WindowFromPoint( Point pt );

#pragma warning restore 0169

		#endregion

		#region Control Wrapper Methods

		/// <summary>
		/// Gets a value indicating whether the host control is visible.
		/// </summary>
		public bool Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Throws once the host has been disposed, because HostControl is null after
				// Dispose.
				this.ValidateNotDisposed();
				return GetControlVisible( this.HostControl );
			}
		}

		/// <summary>
		/// Gets the handle of the host control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IntPtr GetWindowHandle()
		{
			this.ValidateNotDisposed();
			return this.HostControlHandle;
		}

		/// <summary>
		/// Gets a string with the text of the host control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetText()
		{
			this.ValidateNotDisposed();
			return ( string )GetControlText( this.HostControl );
		}

		/// <summary>
		/// Sets the text of the host control.
		/// </summary>
		/// <param name="txt">
		/// The text to set.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetText( string txt )
		{
			this.ValidateNotDisposed();
			SetControlText( this.HostControl, txt );
		}

		/// <summary>
		/// Gets the width of the host control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetWidth()
		{
			this.ValidateNotDisposed();
			return GetControlWidth( this.HostControl );
		}

		/// <summary>
		/// Gets the height of the host control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetHeight()
		{
			this.ValidateNotDisposed();
			return GetControlHeight( this.HostControl );
		}

		/// <summary>
		/// Gets the size of the client area of the host control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Size GetClientSize()
		{
			// Unlike the methods above, this method and the coordinate methods below do not check
			// for disposal first.
			return GetClientSizeOf( this.HostControl );
		}

		/// <summary>
		/// Converts a rectangle from client coordinates to screen coordinates.
		/// </summary>
		/// <param name="rc">
		/// The rectangle in client coordinates.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rectangle ToScreenRectangle( Rectangle rc )
		{
			return RectangleToScreenOf( this.HostControl, rc );
		}

		/// <summary>
		/// Converts a rectangle from screen coordinates to client coordinates.
		/// </summary>
		/// <param name="rc">
		/// The rectangle in screen coordinates.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rectangle ToClientRectangle( Rectangle rc )
		{
			return RectangleToClientOf( this.HostControl, rc );
		}

		/// <summary>
		/// Converts a point to client coordinates.
		/// </summary>
		/// <param name="pt">
		/// The screen coordinates to convert.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Point ToClientPoint( Point pt )
		{
			return PointToClientOf( this.HostControl, pt );
		}

		/// <summary>
		/// Gets the client bounds of the host control in screen coordinates.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rectangle GetClientRectangleOnScreen()
		{
			return RectangleToScreenOf(
				this.HostControl,
				GetClientRectangleOf( this.HostControl ) );
		}

		/// <summary>
		/// Gets the number of child controls hosted in the host control.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetChildCount()
		{
			// Counts every child in the host's Controls collection, not only docked or visible
			// ones.
			return GetArrangedCount( GetControlsOf( this.HostControl ) );
		}

		/// <summary>
		/// Gets the child control hosted in the host control by a specified index.
		/// </summary>
		/// <param name="n">
		/// The index of the child control to retrieve.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Control GetChildControl( int n )
		{
			return ( Control )GetControlAt(
				GetControlsOf( this.HostControl ), n );
		}

		/// <summary>
		/// Adds a child control to the host control and places it by the ordered controls.
		/// </summary>
		/// <param name="ctl">
		/// The child to add.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InsertControl( Control ctl )
		{
			int i;

			AddControlTo( GetControlsOf( this.HostControl ), ctl );

			// The index is computed after the Add, so the child count used by GetIndex already
			// includes ctl.
			i = GetIndex( this.GetOrderedControls(), ctl );

			SetHostZOrder( ctl, i );
		}

		/// <summary>
		/// Adds a child control to the host control and places it by the layout controls.
		/// </summary>
		/// <param name="ctl">
		/// The child to add.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AppendControl( Control ctl )
		{
			// Here the index is taken before the Add. GetChildIndex counts only the layout array,
			// so the host's child count does not affect the result.
			int i = GetChildIndex( this.GetLayoutControls(), ctl );

			AddControlTo( GetControlsOf( this.HostControl ), ctl );

			SetHostZOrder( ctl, i );
		}

		/// <summary>
		/// Places a child control by its position in the layout controls.
		/// </summary>
		/// <param name="ctl">
		/// The child to place.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PlaceControlByLayer( Control ctl )
		{
			int i = GetChildIndex( this.GetLayoutControls(), ctl );

			SetHostZOrder( ctl, i );
		}

		/// <summary>
		/// Places a child control by its position in the ordered controls.
		/// </summary>
		/// <param name="ctl">
		/// The child to place.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PlaceControlByOrder( Control ctl )
		{
			int i = GetIndex( this.GetOrderedControls(), ctl );

			SetHostZOrder( ctl, i );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public void RemoveControl( Control ctl )
		{
			RemoveControlFrom( GetControlsOf( this.HostControl ), ctl );
		}

		[MethodImpl( MethodImplOptions.NoInlining )]
		public int GetChildIndex2( Control ctl )
		{
			return GetChildIndexOf( GetControlsOf( this.HostControl ), ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ContainsControl( Control ctl )
		{
			return ContainsControlOf( GetControlsOf( this.HostControl ), ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DockContainer FindDeepestControlAt( Point pt, Control end )
		{
			int i;
			Control c;
			DockContainer pk;
			Rectangle rc;

			// GetChildCount is re-read on every pass, so the bound follows the host's current
			// number of children.
			for( i = 0; i < this.GetChildCount(); i++ )
			{
				c = this.GetChildControl( i );

				if( c != end && GetControlVisible( c ) )
				{
					pk = c as DockContainer;

					if( pk != null )
					{
						rc = RectangleToScreenOf( pk, GetClientRectangleOf( pk ) );

						if( rc.Contains( pt ) )
						{
							if( GetParentNode( pk ) == null )
							{
								return FindInDockTree( pk, pt );
							}

							if( IsLayoutEnabled( GetParentNode( pk ) ) )
							{
								return pk;
							}
						}
					}
				}
			}

			return null;
		}

		#endregion

		#region Static Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle FindContainingRectangle( Point pt, object start, object end )
		{
			Rectangle b;

			if( start != null )
			{
				b = GetHostBoundsOf( start );

				if( b.Contains( pt ) )
				{
					return b;
				}

				return new Rectangle();
			}

			if( end == null )
			{
				return new Rectangle();
			}

			return GetBoundsOf( end );
		}

		/// <summary>
		/// Gets the bounds of the client area left free by the visible docked children.
		/// </summary>
		/// <param name="ctl">
		/// The host to query contained children.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle GetDockedClientBounds( object ctl )
		{
			// The client rectangle is taken on screen and then mapped back through the host, so
			// rcDock is in the host's client coordinates, the same space as the children's Left,
			// Right, Top and Bottom.
			Rectangle rcDock = ToClientOfHost(
					ctl,
					GetScreenClientOf( ( ( ControlHost2 )ctl ).HostControl ) ),
				rv;
			// The edges start at the host's client rectangle in client coordinates and only ever
			// move inward. Left and top can only grow through Max; right and bottom can only
			// shrink through Min.
			int ixLeft = rcDock.Left,
				ixRight = rcDock.Right,
				ixTop = rcDock.Top,
				ixBottom = rcDock.Bottom,
				i;
			Control c;

			// for all controls
			for( i = 0; i < GetHostChildCount( ctl ); i++ )
			{
				// the control
				c = ( Control )GetChildControlOf( ctl, i );

				// if docked and visible
				if( GetDockStyleOf( c ) != DockStyle.None && GetControlVisible( c ) )
				{
					if( GetDockStyleOf( c ) == DockStyle.Left )
					{
						// A left-docked child pushes the free left edge to its own right edge. For
						// example, a client area of 0..800 with a left pane 0..200 leaves a free
						// area starting at 200.
						ixLeft = MaxOf( ixLeft, GetRightOf( c ) );
					}
					else if( GetDockStyleOf( c ) == DockStyle.Right )
					{
						ixRight = MinOf( ixRight, GetLeftOf( c ) );
					}
					else if( GetDockStyleOf( c ) == DockStyle.Top )
					{
						ixTop = MaxOf( ixTop, GetBottomOf( c ) );
					}
					else if( GetDockStyleOf( c ) == DockStyle.Bottom )
					{
						ixBottom = MinOf( ixBottom, GetTopOf( c ) );
					}
				}
			}

			// An empty rectangle is returned when docked children overlap or fill the whole client
			// area. For example, a left pane ending at 300 and a right pane starting at 250 give
			// ixRight <= ixLeft.
			if( ixRight <= ixLeft || ixBottom <= ixTop )
				return new Rectangle();

			// The free area is rebuilt from its four edges and returned in screen coordinates. For
			// example, edges 200, 30, 600, 500 give a rectangle at (200,30) sized 400x470, before
			// conversion to screen.
			rv = new Rectangle( ixLeft, ixTop, ixRight - ixLeft, ixBottom - ixTop );
			return ToScreenOfHost( ctl, rv );
		}

		/// <summary>
		/// Gets the bounds of the client area left free by the docked children of a control.
		/// </summary>
		/// <param name="ctl">
		/// The control to query contained children.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle GetHostBounds( object ctl )
		{
			return GetBoundsOf(
				new ControlHost2( ( Control )ctl ) );
		}

		/// <summary>
		/// Gets the client bounds of a specified control in screen coordinates.
		/// </summary>
		/// <param name="ctl">
		/// The control for which to retrieve the client bounds.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Rectangle GetScreenClientBounds( object ctl )
		{
			return RectangleToScreenOf( ctl, GetClientRectangleOf( ctl ) );
		}

		/// <summary>
		/// Gets the control at a specified pixel position.
		/// </summary>
		/// <param name="pt">
		/// The pixel position at which to find the control.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Control GetControlFromPoint( Point pt )
		{
			IntPtr hWnd = WindowFromPoint( pt );

			try
			{
				return ( Control )FindControlFromHandle( hWnd );
			}
			catch
			{
			}

			return null;
		}

		/// <summary>
		/// Returns the thickness of the non-client frame on each side, taken as the difference
		/// between the window rectangle and the client rectangle. For example, a window of 100..900
		/// with a client area of 108..892 gives left and right margins of 8. A null ctl gives
		/// all-zero margins.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Margins GetWindowMargins( object ctl )
		{
			Margins mg = new Margins();
			NativeWindowInfo wi;

			if( ctl == null )
			{
				return mg;
			}

			wi = new NativeWindowInfo();

			// GetWindowInfo expects the structure to state its own size before the call, so Size
			// is filled in from the marshalled layout.
			wi.Size = GetMarshalSize( wi );

			if( !GetWindowInfo(
				GetControlHandle( ctl ),
				ref wi ) )
			{
				// A failed native call throws rather than returning margins built from an unfilled
				// structure.
				throw new InvalidOperationException();
			}

			SetMarginLeft( mg,
				wi.ClientRect.Left - wi.WindowRect.Left );

			SetMarginRight( mg,
				wi.WindowRect.Right - wi.ClientRect.Right );

			SetMarginTop( mg,
				wi.ClientRect.Top - wi.WindowRect.Top );

			SetMarginBottom( mg,
				wi.WindowRect.Bottom - wi.ClientRect.Bottom );

			return mg;
		}

		/// <summary>
		/// Adds up the offsets of each parent below the host, turning ctl's bounds into host client
		/// coordinates. For example, ctl at (5,5) inside a panel at (10,20) gives (15,25). If the
		/// parent chain ends without reaching a control whose handle equals the host's handle, an
		/// exception is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Rectangle GetControlOffsetInHost( Control ctl )
		{
			Rectangle rc = GetControlBounds( ctl );
			Control c = ( Control )GetParentOf( ctl );

			while( c != null )
			{
				// Parents are matched by window handle rather than by reference.
				if( HandlesEqual( GetControlHandle( c ), this.GetWindowHandle() ) )
				{
					return rc;
				}

				rc.X += GetLeftOf( c ); 

				rc.Y += GetTopOf( c );

				c = ( Control )GetParentOf( c );
			}

			throw new InvalidOperationException(
				"The control should be parented inside host" );
		}

		#endregion

		#region Public Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Control[] GetOrderedControls()
		{
			return ( Control[] )this.AfterControls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Control[] GetLayoutControls()
		{
			return ( Control[] )this.BeforeControls;
		}

		/// <summary>
		/// Duplicate controls are ignored, so HostParents holds each control at most once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void TrackControl( Control ctl )
		{
			if( !this.HostParents.Contains( ctl ) )
			{
				this.HostParents.Add( ctl );
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Releases the unmanaged resources and disposes the managed resources used by the host.
		/// </summary>
		/// <param name="disposing">
		/// True to release both managed and unmanaged resources, false to release only unmanaged resources.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				RemoveSizeChangedHandler(
					this.HostControl,
					new EventHandler( this.HostControl_SizeChanged ) );

				RemoveMoveHandler(
					this.HostControl,
					new EventHandler( this.HostControl_Move ) );

				RemoveVisibleChangedHandler(
					this.HostControl,
					new EventHandler( this.HostControl_VisibleChanged ) );
			}

			this.HostControl = null;
		}

		/// <summary>
		/// Fires when the host control has been moved.
		/// </summary>
		/// <param name="sender">
		/// The sender of the event.
		/// </param>
		/// <param name="e">
		/// The event argument.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HostControl_Move( object sender, EventArgs e )
		{
			// The null check skips the call when no handler is registered. The field is read
			// once into a local, so a handler removed in between cannot leave a null at the call.
			EventHandler handler = this.HostLocationChanged_Public;
			if( handler != null )
			{
				InvokeHandler( 
					handler,
					this,
					EventArgs.Empty );
			}
		}

		/// <summary>
		/// Fires when the host control has been resized.
		/// </summary>
		/// <param name="sender">
		/// The sender of the event.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HostControl_SizeChanged( object sender, EventArgs e )
		{
			EventHandler handler = this.HostSizeChanged_Public;
			if( handler != null )
			{
				InvokeHandler(
					handler,
					this,
					EventArgs.Empty );
			}
		}

		/// <summary>
		/// Fires when the host control's visible state has changed.
		/// </summary>
		/// <param name="sender">
		/// The sender of the event.
		/// </param>
		/// <param name="e">
		/// The event argument.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HostControl_VisibleChanged( object sender, EventArgs e )
		{
			EventHandler handler = this.HostVisibleChanged_Public;
			if( handler != null )
			{
				InvokeHandler( 
					handler,
					this,
					EventArgs.Empty );
			}
		}

		/// <summary>
		/// Returns true for null or invisible controls. Otherwise it walks up the parent chain and
		/// returns true once any ancestor, or ctl itself, is in HostParents.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool Contains( object host, object ctl )
		{
			Control x;

			if( ctl == null )
				return true;
			
			if( !GetControlVisible( ctl ) )
				return true;

			x = ( Control )ctl;

			while( x != null )
			{
				if( ( ( ControlHost2 )host ).HostParents.Contains( x ) )
				{
					return true;
				}

				x = ( Control )GetParentOf( x );
			}

			return false;
		}

		/// <summary>
		/// Gives the target index for ctl as a position counted back from the end of the host's
		/// collection. This matches the final pass of SetHostZOrder. Null entries do not count. If
		/// ctl is not in the array, or the array is null, the result is the slot just before all
		/// listed controls. For example, with 5 children and [X, Y], Y gives 4, X gives 3, and an
		/// unlisted control gives 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetIndex( Control[] controls, Control ctl )
		{
			int ixChild = GetArrangedCount( GetControlsOf( this.HostControl ) ) - 1;
			Control c;

			if( controls == null )
			{
				return ixChild;
			}

			// for each control in the array, starting with the last one
			for( int i=controls.Length - 1; i >= 0; i-- )
			{
				c = controls[ i ];

				// if not null
				if( c != null )
				{
					// if found
					if( c == ctl )
					{
						// return the index
						return ixChild;
					}

					ixChild--;
				}
			}		

			return ixChild;
		}

		/// <summary>
		/// Gives ctl's position among the non-null entries, counted from the front, which matches
		/// the first pass of SetHostZOrder. An unlisted control gets the count of non-null entries,
		/// placing it just behind them. A null array gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GetChildIndex( Control[] a, Control ctl )
		{
			int ix = 0,
				j;
			Control c;

			if( a == null )
			{
				return ix;
			}

			// for all controls in the passed array
			for( j=0; j<a.Length; j++ )
			{
				// get the item
				c = a[ j ];

				// if not null
				if( c != null )
				{
					// if equal
					if( c == ctl )
					{
						// return
						return ix;
					}

					// increment index
					ix++;
				}
			}

			// return default
			return ix;
		}

		/// <summary>
		/// Z order is applied in three passes, and their order matters. First the requested control
		/// goes to ix. Then the layout controls are pinned to indices 0, 1, 2 and so on from the
		/// front. Last, the ordered controls are pinned to the highest indices, counting down from
		/// the end. Later passes override earlier ones, so a control listed in both arrays ends up
		/// where the ordered pass puts it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetHostZOrder( Control ctl, int ix )
		{
			int i,
				j;

			SetChildIndexOf( 
				GetControlsOf( this.HostControl ),
				ctl,
				ix );

			i = 0;

			// Null entries are skipped without using up an index, so the layout controls stay
			// packed at the front. For example, [A, null, B] places A at 0 and B at 1.
			for( j=0; j<this.GetLayoutControls().Length; j++ )
			{
				if( this.GetLayoutControls()[ j ] != null )
				{
					SetChildIndexOf(
						GetControlsOf( this.HostControl ),
						this.GetLayoutControls()[ j ],
						i );

					i++;
				}
			}

			// Walking the ordered controls from the last entry puts the last non-null entry at the
			// final index. For example, with 5 children and [X, null, Y], Y goes to 4 and X to 3.
			i = GetArrangedCount( GetControlsOf( this.HostControl ) ) - 1;

			for( j=this.GetOrderedControls().Length - 1; j >= 0; j-- )
			{
				if( this.GetOrderedControls()[ j ] != null )
				{
					SetChildIndexOf(
						GetControlsOf( this.HostControl ),
						this.GetOrderedControls()[ j ],
						i );

					i--;
				}
			}
		}

		/// <summary>
		/// Descends the dock tree toward pt. A node that has a parent node is returned as the
		/// answer. A node with a left container checks the left container, then the right one.
		/// Otherwise it checks the top container, then the bottom one. Null means pt lies in none
		/// of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private DockContainer FindInDockTree( DockContainer pk, Point pt )
		{
			Rectangle rc;

			if( GetParentNode( pk ) != null )
			{
				return pk;
			}

			if( GetLeftNode( pk ) != null )
			{
				rc = RectangleToScreenOf( GetLeftNode( pk ), GetClientRectangleOf( GetLeftNode( pk ) ) );

				if( rc.Contains( pt ) )
				{
					return FindInDockTree( ( DockContainer )GetLeftNode( pk ), pt );
				}

				rc = RectangleToScreenOf( GetUpperNode( pk ), GetClientRectangleOf( GetUpperNode( pk ) ) );

				if( rc.Contains( pt ) )
				{
					return FindInDockTree( ( DockContainer )GetUpperNode( pk ), pt );
				}

				return null;
			}

			// When there is no left container and no top container, there is nothing to descend
			// into.
			if( GetLowerNode( pk ) == null )
			{
				return null;
			}

			rc = RectangleToScreenOf( GetLowerNode( pk ), GetClientRectangleOf( GetLowerNode( pk ) ) );

			if( rc.Contains( pt ) )
			{
				return FindInDockTree( ( DockContainer )GetLowerNode( pk ), pt );
			}

			rc = RectangleToScreenOf( GetLastNode( pk ), GetClientRectangleOf( GetLastNode( pk ) ) );

			if( rc.Contains( pt ) )
			{
				return FindInDockTree( ( DockContainer )GetLastNode( pk ), pt );
			}

			return null;
		}

		#endregion

		#region Static Helper Functions

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetControlHandle( object c )
		{
			return ( ( Control )c ).Handle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetWin32Handle( object ctl )
		{
			return ( ( IWin32Window )ctl ).Handle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSizeChangedListener( object ctl, object e )
		{
			( ( Control )ctl ).SizeChanged += ( EventHandler )e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMoveListener( object ctl, object e )
		{
			( ( Control )ctl ).Move += ( EventHandler )e;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddVisibleChangedListener( object ctl, object e )
		{
			( ( Control )ctl ).VisibleChanged += ( EventHandler )e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineHandlers( object a, object b )
		{
			return Delegate.Combine( ( Delegate )a, ( Delegate )b );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveHandler( object a, object b )
		{
			return Delegate.Remove( ( Delegate )a, ( Delegate )b );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetControlVisible( object ctl )
		{
			return ( ( Control )ctl ).Visible;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText( object ctl )
		{
			return ( ( Control )ctl ).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText( object ctl, object txt )
		{
			( ( Control )ctl ).Text = ( string )txt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth( object ctl )
		{
			return ( ( Control )ctl ).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlHeight( object ctl )
		{
			return ( ( Control )ctl ).Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetClientSizeOf( object ctl )
		{
			return ( ( Control )ctl ).ClientSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle RectangleToScreenOf( object ctl, Rectangle rc )
		{
			return ( ( Control )ctl ).RectangleToScreen( rc );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle RectangleToClientOf( object ctl, Rectangle rc )
		{
			return ( ( Control )ctl ).RectangleToClient( rc );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point PointToClientOf( object ctl, Point pt )
		{
			return ( ( Control )ctl ).PointToClient( pt );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetClientRectangleOf( object ctl )
		{
			return ( ( Control )ctl ).ClientRectangle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlsOf( object ctrl )
		{
			return ( ( Control )ctrl ).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetArrangedCount( object ctrls )
		{
			return ( ( ArrangedElementCollection )ctrls ).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlAt( object ctrls, int i )
		{
			return ( ( Control.ControlCollection )ctrls )[ i ];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddControlTo( object ctrls, object ctl )
		{
			( ( Control.ControlCollection )ctrls ).Add( ( Control )ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveControlFrom( object ctrls, object ctl )
		{
			( ( Control.ControlCollection )ctrls ).Remove( ( Control )ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetChildIndexOf( object ctrls, object ctl )
		{
			return ( ( Control.ControlCollection )ctrls ).GetChildIndex( ( Control )ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ContainsControlOf( object ctrls, object ctl )
		{
			return ( ( Control.ControlCollection )ctrls ).Contains( ( Control )ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParentNode( object pk )
		{
			return ( ( DockContainer )pk ).GetDocumentItem();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsLayoutEnabled( object item )
		{
			return ( ( DisplayState )item ).IsEnabled();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetBoundsOf( object ctl )
		{
			return GetDockedClientBounds( ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetHostBoundsOf( object ctl )
		{
			return GetHostBounds( ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetScreenClientOf( object ctl )
		{
			return GetScreenClientBounds( ctl );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle ToClientOfHost( object host, Rectangle rc )
		{
			return ( ( ControlHost2 )host ).ToClientRectangle( rc );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildControlOf( object host, int i )
		{
			return ( ( ControlHost2 )host ).GetChildControl( i );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DockStyle GetDockStyleOf( object ctl )
		{
			return ( ( Control )ctl ).Dock;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRightOf( object ctl )
		{
			return ( ( Control )ctl ).Right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int MaxOf( int a, int b )
		{
			return Math.Max( a, b );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetLeftOf( object ctl )
		{
			return ( ( Control )ctl ).Left;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int MinOf( int a, int b )
		{
			return Math.Min( a, b );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBottomOf( object ctl )
		{
			return ( ( Control )ctl ).Bottom;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTopOf( object ctl )
		{
			return ( ( Control )ctl ).Top;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHostChildCount( object host )
		{
			return ( ( ControlHost2 )host ).GetChildCount();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle ToScreenOfHost( object host, Rectangle rc )
		{
			return ( ( ControlHost2 )host ).ToScreenRectangle( rc );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindControlFromHandle( IntPtr handle )
		{
			return Control.FromHandle( handle );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMarshalSize( object o )
		{
			return Marshal.SizeOf( o );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMarginLeft( object mg, int i )
		{
			( ( Margins )mg ).Left = i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMarginRight( object mg, int i )
		{
			( ( Margins )mg ).Right = i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMarginTop( object mg, int i )
		{
			( ( Margins )mg ).Top = i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetMarginBottom( object mg, int i )
		{
			( ( Margins )mg ).Bottom = i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetControlBounds( object ctl )
		{
			return ( ( Control )ctl ).Bounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParentOf( object ctl )
		{
			return ( ( Control )ctl ).Parent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HandlesEqual( IntPtr a, IntPtr b )
		{
			return a == b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveSizeChangedHandler( object ctl, object e )
		{
			( ( Control )ctl ).SizeChanged -= ( EventHandler )e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveMoveHandler( object ctl, object e )
		{
			( ( Control )ctl ).Move -= ( EventHandler )e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveVisibleChangedHandler( object ctl, object e )
		{
			( ( Control )ctl ).VisibleChanged -= ( EventHandler )e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeHandler( object e, object s, object a )
		{
			( ( EventHandler )e ).Invoke( s, ( EventArgs )a );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetChildIndexOf( object ctrl, object ctl, int i )
		{
			( ( Control.ControlCollection )ctrl ).SetChildIndex( ( Control )ctl, i );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLeftNode( object pk )
		{
			return ( ( DockContainer )pk ).GetLeftContainer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUpperNode( object pk )
		{
			return ( ( DockContainer )pk ).GetRightContainer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLowerNode( object pk )
		{
			return ( ( DockContainer )pk ).GetTopContainer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLastNode( object pk )
		{
			return ( ( DockContainer )pk ).GetBottomContainer();
		}

		#endregion

		#region Private Fields

		private IntPtr HostControlHandle;

		private object HostControl;

		/// <summary>
		/// Backing array for GetOrderedControls. Its non-null entries are kept at the back of the Z
		/// order.
		/// </summary>
		private object AfterControls;

		/// <summary>
		/// Backing array for GetLayoutControls. Its non-null entries are kept at the front of the Z
		/// order.
		/// </summary>
		private object BeforeControls;

		/// <summary>
		/// Controls whose own subtree counts as contained in Contains.
		/// </summary>
		private List<Control> HostParents;

		private EventHandler HostSizeChanged_Public;

		private EventHandler HostLocationChanged_Public;

		private EventHandler HostVisibleChanged_Public;

		#endregion
	}
}
