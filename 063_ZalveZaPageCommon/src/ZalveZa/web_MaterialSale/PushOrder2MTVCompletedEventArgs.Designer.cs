namespace ZalveZa.web_MaterialSale
{
 [System.Diagnostics.DebuggerStepThrough]
 [System.ComponentModel.DesignerCategory("code")]
 [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.6.1055.0")]
 public class PushOrder2MTVCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
 {
   private object[] results;

   internal PushOrder2MTVCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
     this.results = results;
   }

   public bool Result {
     get {
       this.RaiseExceptionIfNecessary();
       return (bool)this.results[0];
     }
   }

   public string strMsg {
     get {
       this.RaiseExceptionIfNecessary();
       return (string)this.results[1];
     }
   }
 }
}
