// The fields of RP's other-payment edit presentation (Editors.OtherPaymentEdit) that its callback uses and no piece
// declares (obfuscated names, lost with its other piece): the field panel it reads the invoice name from and the
// log texts it passes to the system log, typed from their use.
namespace Editors
{
    internal partial class OtherPaymentEdit
    {
        private Panels.OtherPaymentFieldPanel bmw;
        private string bmx;
        private string bmy;
        private string bmz;
        private string bna;
        private string bnb;
    }
}
