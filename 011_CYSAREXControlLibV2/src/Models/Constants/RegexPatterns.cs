namespace CYSAREX.ControlLibV2.Models.Constants
{
    /// <summary>
    /// The input patterns of the text types, one property per TextType member of the same name.
    /// </summary>
    public class RegexPatterns
    {
        public string Phone { get; } = @"^1[3-9]\d{9}$";

        public string Mail { get; } = @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$";

        public string Url { get; } = @"^(https?|ftp)://[^\s/?#]+[^\s]*$";

        public string Chinese { get; } = @"^[\u4e00-\u9fa5]+$";

        public string Number { get; } = @"^-?\d+(\.\d+)?$";

        public string PositiveInt { get; } = @"^[1-9]\d*$";

        public string NegativeInt { get; } = @"^-[1-9]\d*$";

        public string Int { get; } = @"^(0|-?[1-9]\d*)$";

        public string NotNegativeInt { get; } = @"^(0|[1-9]\d*)$";

        public string NotPositiveInt { get; } = @"^(0|-[1-9]\d*)$";

        public string PositiveDouble { get; } = @"^([1-9]\d*\.\d+|0\.\d*[1-9]\d*)$";

        public string NegativeDouble { get; } = @"^-([1-9]\d*\.\d+|0\.\d*[1-9]\d*)$";

        public string Double { get; } = @"^-?(0|[1-9]\d*)\.\d+$";

        public string NotNegativeDouble { get; } = @"^(0|[1-9]\d*)\.\d+$";

        public string NotPositiveDouble { get; } = @"^(-([1-9]\d*\.\d+|0\.\d*[1-9]\d*)|0\.0+)$";

        /// <summary>
        /// The pattern stored under name, or null when there is none.
        /// </summary>
        public object GetValue(string name)
        {
            return GetType().GetProperty(name)?.GetValue(this, null);
        }
    }
}
