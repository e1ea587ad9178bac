// Stands in for the maker's Kcms library, which can't be had: only the member GarnoMex calls.
namespace Kcms.Functions
{
    using System.IO;

    public static class Files
    {
        /// <summary>
        /// True while another holder keeps the file from being opened exclusively; false when it
        /// is free or does not exist.
        /// </summary>
        public static bool InUse(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
