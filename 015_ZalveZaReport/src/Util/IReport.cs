/*
 * Writes a Report to a stream and reads one back from a stream.
 */
using System.IO;
namespace ZalveZa.Report.Util
{
    public interface IReport
    {
        void WriteFile(Stream stream, Report report);
        Report ReadFile(Stream stream);
    }
}
