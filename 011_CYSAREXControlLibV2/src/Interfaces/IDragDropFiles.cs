
/*
 * Contract for handling dropped files, given a name and the array of files.
 */
namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IDragDropFiles
    {
        void DropFiles(string name, string[] files);
    }
}
