using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Ionic.Zip;

namespace Jalvalio.BootloaderPackage.UPD {
    /// <summary>
    /// A bootloader package (.img): a zip archive of .upd files. Extracting it unpacks the .upd
    /// files into a temporary folder of its own and lists their full paths in archive order, which
    /// is the order they are flashed in.
    /// </summary>
    public class BootlaoderPackage {
        private List<string> _updFilesFullPath = new List<string>();
        private string _extractFolder;

        /// <summary>
        /// Full paths of the .upd files of the last extracted package; empty, never null, when
        /// nothing was extracted.
        /// </summary>
        public IEnumerable<string> UPD_FilesFullPath {
            get { return _updFilesFullPath; }
        }

        public int UPD_FileCount {
            get { return _updFilesFullPath.Count; }
        }

        /// <summary>
        /// Unpacks the .upd files of the package, replacing (and deleting) the files of an earlier
        /// package. A package that cannot be read leaves no files and returns false.
        /// </summary>
        public bool ExtractImageFile(string filename) {
            DeleteExtractedFiles();
            _extractFolder = Path.Combine(Path.GetTempPath(), "UPD_" + Path.GetRandomFileName());
            try {
                using(var zip = ZipFile.Read(filename)) {
                    foreach(var entry in zip.Where(e => !e.IsDirectory && e.FileName.EndsWith(".upd", StringComparison.OrdinalIgnoreCase))) {
                        entry.Extract(_extractFolder, ExtractExistingFileAction.OverwriteSilently);
                        _updFilesFullPath.Add(Path.GetFullPath(Path.Combine(_extractFolder, entry.FileName)));
                    }
                }
                return _updFilesFullPath.Count > 0;
            } catch(Exception) {
                DeleteExtractedFiles();
                return false;
            }
        }

        private void DeleteExtractedFiles() {
            _updFilesFullPath = new List<string>();
            try {
                if(_extractFolder != null && Directory.Exists(_extractFolder)) {
                    Directory.Delete(_extractFolder, true);
                }
            } catch(IOException) {
            } catch(UnauthorizedAccessException) {
            }
            _extractFolder = null;
        }
    }
}
