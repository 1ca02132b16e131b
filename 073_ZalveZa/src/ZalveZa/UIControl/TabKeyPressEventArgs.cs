/*
 * Holds a flag that records whether a tab key press has been handled, read and written through
 * Handled. The constructor runs the static Initialize step and then passes the new instance to
 * dfu. Every member carries NoInlining, so the JIT keeps each as its own call.
 */
using System;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    /* <summary>TabKeyPressEventArgs 訊息引數。</summary>*/
    public partial class TabKeyPressEventArgs
    {
        /// <summary>
        /// Backing field for Handled; as a Boolean field it starts false, so a new instance reads
        /// as not handled until a setter changes it.
        /// </summary>
        private Boolean handled;
        /// <param name="handled">判斷是否已處理。
        /// <para>true：已處理。</para>
        /// <para>false：未處理。</para>
        /// </param>
        public Boolean Handled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return handled;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.handled = value;
            }
        }
        /* <summary>建構子。</summary>*/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TabKeyPressEventArgs()
        {
            // Initialize is static and runs before dfu receives this instance.
            Initialize();
            dfu(this);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            // Fixed result that reads no fields or arguments.
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            Bootstrap.StartupGuard.NoOp();
        }
    }
}
