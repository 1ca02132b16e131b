namespace ZalveZa.web_MaterialSale
{
 [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
 [System.ComponentModel.DesignerCategory("code")]
 [System.Diagnostics.DebuggerStepThrough]
 public class GetBDNCodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
 {
   private object[] results;

   public System.Data.DataTable Result {
     get {
       this.RaiseExceptionIfNecessary();
       return (System.Data.DataTable)this.results[0];
     }
   }
 }
}
