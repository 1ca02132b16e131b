namespace ZalveZa.web_MaterialSale
{
 [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
 [System.ComponentModel.DesignerCategory("code")]
 [System.Diagnostics.DebuggerStepThrough]
 public class GetBDNCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
 {
   private object[] results;

   internal GetBDNCodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
     this.results = results;
   }

   public System.Data.DataTable Result {
     get {
       this.RaiseExceptionIfNecessary();
       return (System.Data.DataTable)this.results[0];
     }
   }
 }
}
