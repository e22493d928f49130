/*
 * Contract for copying the file at one path to another path.
 */
namespace Evritra.EvritraPatchUtility.BackgroundWorkers
{
    interface IDownloader
    {
        void Download(string srcPath, string destPath);
    }
}
