// The keys of a model form's arguments (ZalveZa.WP.Model), written from their caller frmDesignFrame (part 074):
// each argument names the form's kind, the window it is drawn in, its type and its calculation template.
namespace ZalveZa.WP.Model
{
    /// <summary>Argument keys of a model form.</summary>
    public enum enFormInfo { WINDOW1, FORMTYPE, CALCTEMPNAME }

    /// <summary>The design frame's view windows.</summary>
    public enum enFormWindow { Main, Front, Top, Master }

    /// <summary>What a model form draws.</summary>
    public enum enFormType { MainPart }

    public static class ModelFormInfo
    {
        /// <summary>Argument key of the form's kind (e.g. 板件图形, a part's drawing).</summary>
        public const string PART_FORM_KIND = "PART_FORM_KIND";
    }
}
