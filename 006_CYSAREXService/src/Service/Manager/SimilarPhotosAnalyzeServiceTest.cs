/*
 * Two helpers that drive the singleton service inside a thread-pool task, so each call returns
 * before the work runs.
 */
using System.Collections.Generic;
using CYSAREX.Foundation.Enums;
using CYSAREX.Foundation.Data.Photo;
using System.Threading.Tasks;
namespace CYSAREX.Service.Service.Manager
{
        public class SimilarPhotosAnalyzeServiceTest
        {
            /// <summary>
            /// Does nothing if a run is already active. Otherwise calls Init, then starts an
            /// analysis of a single folder, passing the list count as nCount.
            /// </summary>
            public static void  AnalyzeServiceRunTest()
            {
                Task.Run(()=> { 
                ISimilarPhotosAnalyzeService analyzeService = SimilarPhotosAnalyzeService.GetInstance(); 
                if (analyzeService.IsRunning())
                {
                return;
                }
                    analyzeService.Init();
                    List<string> lstPhotoPath = new List<string>();
                    lstPhotoPath.Add(@"F:\PhotoData\Thumbnails");
                    analyzeService.StartAnalyze(lstPhotoPath.ToArray(), lstPhotoPath.Count);
                });
            }

        /// <summary>
        /// Calls Stop only when the service reports a run in progress.
        /// </summary>
        public static void AnalyzeServiceStopTest()
        {
           Task.Run(()=> {
           ISimilarPhotosAnalyzeService analyzeService = SimilarPhotosAnalyzeService.GetInstance();
            if (analyzeService.IsRunning())
            {
                analyzeService.Stop();
            }
            });
        }
    }
}
