/*
 * Empty subclasses of one base with a single untyped payload, so each stage of a similar-photo
 * analysis gets its own event argument type.
 */
namespace CYSAREX.Service.Service.Manager
{
   public class SimilarPhotosAnalyzeParamBase
   {
       /// <summary>
       /// Set only by progress and completion events, holding the analyzer's info object; null
       /// otherwise.
       /// </summary>
       public object obj { get; set; }

   }

   public class SimilarPhotosAnalyzeParamStart: SimilarPhotosAnalyzeParamBase
    {

    }

   public class SimilarPhotosAnalyzeSuccess : SimilarPhotosAnalyzeParamBase
   {

   }

   public class SimilarPhotosAnalyzeParamFail : SimilarPhotosAnalyzeParamBase
   {

   }

   public class SimilarPhotosAnalyzeParamProgress : SimilarPhotosAnalyzeParamBase
   {

   }

   public class SimilarPhotosAnalyzeComplete : SimilarPhotosAnalyzeParamBase
   {

   }

   public class SimilarPhotosAnalyzeCancel : SimilarPhotosAnalyzeParamBase
   {

   }
}
