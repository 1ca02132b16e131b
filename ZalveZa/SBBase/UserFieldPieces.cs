// User_Field's pieces lost with its designer part: the start-up call its constructor makes first
// (InitializeAdapter(), nothing the files show it doing) and the edit presentation it keeps as it casts it.
namespace ZalveZa.SBBase.Adapter
{
    partial class User_Field
    {
        private ZalveZa.SBBase.Presentation.User_Edit currEditPresentation;

        private void InitializeAdapter() { }
    }
}
