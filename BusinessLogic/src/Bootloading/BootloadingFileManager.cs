/*
 * Keeps a list of bootloading files and gives each one a share of overall progress in percent,
 * weighted by how much content it holds. Reading or assigning Files recomputes every share first,
 * so the shares match the current list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLogic.Services.Bootloading.UpdFile;
using contracts.datacontracts.repositories;

namespace BusinessLogic.Services.Bootloading
{
    public class BootloadingFileManager 
    {
        private List<BootloadingFileModel> files;

        public BootloadingFileManager()
        {
            files = new List<BootloadingFileModel>();
        }

        public List<BootloadingFileModel> Files
        {
            get { Update_ProgressBalance(); return files; }
            set { files = value; Update_ProgressBalance(); }
        }


        private void Update_ProgressBalance()
        {
            // Example: content counts 300 and 100 give a total of 400, so the shares are 75 and
            // 25.
            int total = files.Sum(i => i.UpdFile.CompleteContent.Count());
            foreach (var i in files)
                i.ProgressPart = (100.0 * i.UpdFile.CompleteContent.Count()) / total;
        }
    }

    public class BootloadingFileModel
    {
        public UpdFileHandle UpdFile { get; set; }

        public Double ProgressPart { get; set; }
    }
}
