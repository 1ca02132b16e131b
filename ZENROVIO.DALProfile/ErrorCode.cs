namespace ZENROVIO.DALProfile
{
    /// <summary>Error numbers the BLL rules raise as TSDbException.</summary>
    public enum ErrorCode
    {
        // No file shows its number; a distinct value taken.
        SubtractionIsNegative = 90901
    }
}
