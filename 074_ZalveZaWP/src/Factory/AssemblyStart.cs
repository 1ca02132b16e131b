/*
 * Loads the PE column captions once, from a static constructor that runs when the class is first
 * instantiated.
 */
using CYSAREX.Data;
using ZalveZa.BaseType;
using CYSAREX.Data.BLL;
using CYSAREX.Data.Contants;
using System.Windows.Forms;
using ZalveZa.Factory;
using ZalveZa.DoorDesign;
using ZalveZa.PERef;

namespace ZalveZa.WP.Factory
{
    public class AssemblyStart
    {    
        static AssemblyStart()
        {
            ZalveZa.WP.PE.PageResourceWP.LoadPEColumnsCaption();
        }
    }
}
