/*
 * Holds the server, database name, security flag, user ID and password for one SQL Server
 * connection, with no checks or logic of its own. DbInfoLoader fills it from query rows or
 * settings and turns it into a connection string.
 */
namespace ZENROVIO.BLLIM.PMC
{
   public class DBInfo
    {
       private string strServer;
       private bool bLoginSecure;
       private string strUserID;
       private string strPassword;
       private string strDBName;

       /// <summary>
       /// Leaves every string null and LoginSecure false until the properties are set.
       /// </summary>
       public DBInfo()
       {
       }

       /// <summary>
       /// The parameter order (server, database, flag, user, password) differs from the field
       /// order, and callers pass arguments by position.
       /// </summary>
       public DBInfo(string strServer,string strDBName, bool bLoginSecure, string strUserID, string strPassword)
       {
           this.strServer = strServer;
           this.strDBName = strDBName;
           this.bLoginSecure = bLoginSecure;
           this.strUserID = strUserID;
           this.strPassword = strPassword;
       }
       #region Properties
        public string DBName
        {
           get
           {
               return strDBName;
           }
           set
           {
               strDBName = value;
           }
       } 

        public string Server
        {
           get
           {
               return strServer;
           }
           set
           {
               strServer = value;
           }
       }

        public bool LoginSecure
        {
           get
           {
               return bLoginSecure;
           }
           set
           {
               bLoginSecure = value;
           }
       }
        public string UserID
        {
           get
           {
               return strUserID;
           }
           set
           {
               strUserID = value;
           }
       }
        /// <summary>
        /// Stays null after LoadDBAccountInfo or LoadServersConnectInfo when LoginSecure is true.
        /// </summary>
        public string Password
        {
           get
           {
               return strPassword;
           }
           set
           {
               strPassword = value;
           }
       }
        #endregion
    }
}
