/*
 * Holds a control type code and a class ID as two integer properties.
 */
namespace ZalveZa.CM.Controls
{
    public class IParmConfigArgs
    {
        public int ControlType { get; set; }
        public int NCodeClassID { get; set; }
    }
}
