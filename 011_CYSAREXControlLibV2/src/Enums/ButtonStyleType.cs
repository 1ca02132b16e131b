/*
 * Four button style variants, named Default through Default3.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLibV2.Enums
{
   public enum ButtonStyleType
    {
        Default,
        Default1,
        Default2,
        Default3
    }
}
