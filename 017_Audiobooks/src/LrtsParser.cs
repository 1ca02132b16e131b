/*
 * Turns an album address from one audiobook site into a chapter list, and each chapter link into a
 * direct audio address plus request headers. getCatalog reads the album page through GetPage,
 * which fills Album and returns the chapter count that decides how many playlist pages to fetch.
 * The collected pages are then matched against patterns held in resources. When that yields no
 * chapters, GetCatalog tries a second endpoint that pages by 100 and stops at the first paid
 * chapter, setting Vip. Titles pass through ToChar, which turns hexadecimal character references
 * into characters.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
namespace Audiobooks
{
    /// <summary>
    /// Album and Vip keep their values between calls on the same instance; Vip only ever changes
    /// from false to true.
    /// </summary>
    public class LrtsParser : IParsing
    {
        AlbumFnformation Album = new AlbumFnformation();
        private bool Vip = false;
        /// <summary>
        /// 获取VIP状态
        /// </summary>
        public bool IsVip { get { return Vip; } }
        /// <summary>
        /// 获取专辑信息
        /// </summary>
        public AlbumFnformation _AlbumFnformation { get { return Album; } }
        /// <summary>
        /// 检查网址是否适合本插件解析
        /// </summary>
        /// <param name="urlText">带检查的网址</param>
        /// <param name="errorText">返回错误信息</param>
        /// <returns>返回是否检查通过</returns>
        public bool ifUrlIsExactness(string urlText,out string errorText)
        {
            // Only the host is checked. The text between the scheme and the next slash must equal
            // the one accepted host exactly, so an address with no slash after the host fails with
            // an error message.
            errorText = string.Empty;
            bool state = true;
            string Site = Sharing.RegexGetText(urlText, @"https*://(.*?)/", 1);
            if (!Site.Equals("www.lrts.me"))
            { state = false; errorText = "网址错误!"; }
            return state;
        }
        /// <summary>
        /// 获取目录
        /// </summary>
        /// <param name="url">专辑网址</param>
        /// <returns>获取到的所有章节</returns> 
        public System.Collections.Generic.List<Catalog_Struct> getCatalog(string url)
        {
            System.Collections.Generic.List<Catalog_Struct> List = new System.Collections.Generic.List<Catalog_Struct>();
            string RemotelyHtml = string.Empty;
            StringBuilder builder = new StringBuilder();
            try
            {
                // The first all-digit path segment; for example, "/book/12345" gives "12345".
                // Without one, an empty list is returned.
                string Id = Sharing.RegexGetText(url, @"/([0-9]+?)(/|$)", 1);
                if (Id == string.Empty) return List;
                readHtml.RequestHeaders_class requestHeaders = new readHtml.RequestHeaders_class();
                requestHeaders._Referer = "http://www.lrts.me/ajax/playlist";
                requestHeaders._UserAgent = Resource1.PC115;
                requestHeaders._Accept = "*/*";
                requestHeaders._Host = "www.lrts.me";
                int pageUrl = 1;
                // The chapter count read from the album page, or 0 when it cannot be found. The
                // pattern allows an optional closing span tag before the number, so the number is
                // in group 2.
                int Page = GetPage(url, @"章节：(<\/span>){0,1}([0-9]+?)<\/");//取专辑信息及页数

                if (Page > 0)//如果获取页数成功,不为0
                {
                    // The start number advances by 10 per request, so 45 chapters give 5 requests
                    // starting at 1, 11, 21, 31 and 41.
                    int Pcount = Convert.ToInt32(Math.Ceiling((double)Page / 10));//取平均数计算获取网页次数
                    Album.ProgressColor = Color.Green;//专辑页数获取正确，可以正常下载
                    for (int i = 0; i < Pcount; i++)
                    {
                        url = string.Format(@"http://www.lrts.me/ajax/playlist/2/{0}/{1}", Id, pageUrl);
                        // A line break is appended so that text from consecutive pages does not
                        // run together before matching.
                        RemotelyHtml = readHtml.HTTP.GetUrlHtml(url, requestHeaders, 6000) + "\r\n";
                        // A page that mentions neither m4a nor mp3 ends the loop early; pages
                        // already collected are kept.
                        if (Sharing.RegexGetText(RemotelyHtml, @"(m4a|mp3)", 1) == string.Empty) break;
                        builder.Append(RemotelyHtml);
                        pageUrl += 10;
                    }

                }
                else//页数为0,页数获取失败
                {
                    // Without a count, pages are requested until one has no audio mention or its
                    // text already appears in what was collected. The second condition stops a
                    // server that keeps returning the same page. The first page is kept without
                    // either check.
                    Album.ProgressColor = Color.Red;//专辑页数获取失败，下载可能会不全
                    url = string.Format(@"http://www.lrts.me/ajax/playlist/2/{0}/{1}", Id, pageUrl);
                    RemotelyHtml = readHtml.HTTP.GetUrlHtml(url, requestHeaders, 6000) + "\r\n";
                do
                {
                    builder.Append(RemotelyHtml);
                    pageUrl += 10;
                    url = string.Format(@"http://www.lrts.me/ajax/playlist/2/{0}/{1}", Id, pageUrl);
                    RemotelyHtml = readHtml.HTTP.GetUrlHtml(url, requestHeaders, 6000) + "\r\n";
                } while (Sharing.RegexGetText(RemotelyHtml, @"(m4a|mp3)", 1) != string.Empty && builder.ToString().IndexOf(RemotelyHtml) < 0);
                }
                // Both resource patterns run over all collected pages. The first gives the title
                // and mp3_32 for each chapter; the second gives the value used in the path link.
                Regex regex = new Regex(Resource1.String7, RegexOptions.IgnoreCase);
                MatchCollection mc = regex.Matches(builder.ToString());
                Regex regex2 = new Regex(Resource1.String8, RegexOptions.IgnoreCase);
                MatchCollection ms = regex2.Matches(builder.ToString());
                // Matches are paired by index, so link parts are used only when both patterns
                // found the same number of matches. Otherwise every urlTxt gets a fixed error
                // text, which getUrl later rejects.
                bool mp3_32OK = mc.Count == ms.Count ? true : false;
                if (mc.Count > 0)
                {
                    for (int i = 0; i < mc.Count; i++)
                    {
                        Catalog_Struct catalog_Struct = new Catalog_Struct();
                        GroupCollection gc = mc[i].Groups;
                        catalog_Struct.title = Sharing.removeIllegalChar(ToChar(gc[1].Value));  
                        catalog_Struct.urlTxt = mp3_32OK ? string.Format(@"http://www.lrts.me/ajax/path/4/{0}/{1}", Id, ms[i].Groups[1].Value) : "获取错误";
                        catalog_Struct.mp3_32 = gc[2].Value;
                        catalog_Struct.Album = string.Empty;
                        List.Add(catalog_Struct);
                    }
                }
                // When the playlist pages gave no chapter at all, the second endpoint is tried
                // with the same Id and count.
                if (List.Count < 1)
                {
                    List = GetCatalog(Id, Page);
                }
                return List;
            }
            catch
            {
                // Returns whatever chapters were added before the exception, usually none, since
                // parsing follows all fetching.
                return List;
            }
        }

        /// <summary>
        /// Reads chapters from a second endpoint that takes a zero-based page index and a page size
        /// of 100, then parses them with another resource pattern. It returns only the chapters
        /// before the first paid one and sets Vip when it meets one.
        /// </summary>
        System.Collections.Generic.List<Catalog_Struct> GetCatalog(string Id, int Page)
        {
            System.Collections.Generic.List<Catalog_Struct> List = new System.Collections.Generic.List<Catalog_Struct>();
            string url = string.Empty;
            string RemotelyHtml = string.Empty;
            StringBuilder builder = new StringBuilder();
            try
            {
                if (Id == string.Empty) return List;
                readHtml.RequestHeaders_class requestHeaders = new readHtml.RequestHeaders_class();
                requestHeaders._Referer = "http://www.lrts.me/book/" + Id;
                requestHeaders._UserAgent = Resource1.PC115;
                if (Page > 0)
                {
                    // For example, 250 chapters give 3 requests with page indexes 0, 1 and 2.
                    int Pcount = Convert.ToInt32(Math.Ceiling((double)Page / 100));//取平均数计算获取网页次数
                    Album.ProgressColor = Color.GreenYellow;//专辑页数获取正确，可以正常下载
                    for (int i = 0; i < Pcount; i++)
                    {
                        url = string.Format(@"http://www.lrts.me/ajax/book/{0}/{1}/100", Id, i);
                        RemotelyHtml = readHtml.HTTP.GetUrlHtml(url, requestHeaders, 6000) + "\r\n";
                        // A page with no resName field ends the loop.
                        if (Sharing.RegexGetText(RemotelyHtml, @"resName"":""(.+?)""", 1) == string.Empty) break;
                        builder.Append(RemotelyHtml);
                        // Only the first payType on the page is tested. A paid page is still
                        // appended before the loop stops, so the entry check below cuts the list
                        // at that page's first paid chapter.
                        if (!Sharing.RegexGetText(RemotelyHtml,@"payType"":(\d),",1).EndsWith("0"))//对是否VIP做出判断
                        {
                            Vip = true;
                            break;
                        }
                    }

                }
                else
                {
                    Album.ProgressColor = Color.Red;//专辑页数获取失败，下载可能会不全
                    // Page is reused as the page index, starting at 0.
                    Page = 0;
                    url = string.Format(@"http://www.lrts.me/ajax/book/{0}/0/100", Id);
                    RemotelyHtml = readHtml.HTTP.GetUrlHtml(url, requestHeaders, 6000) + "\r\n";
                    do
                    {
                        // Unlike the counted loop, a page whose first payType is not 0 is not
                        // appended.
                        if (!Sharing.RegexGetText(RemotelyHtml, @"payType"":(\d),", 1).EndsWith("0"))//对是否VIP做出判断
                        {
                            Vip = true;
                            break;
                        }
                        builder.Append(RemotelyHtml);
                        Page++;
                        url = string.Format(@"http://www.lrts.me/ajax/book/{0}/{1}/100", Id, Page);
                        RemotelyHtml = readHtml.HTTP.GetUrlHtml(url, requestHeaders, 6000) + "\r\n";
                    } while (Sharing.RegexGetText(RemotelyHtml, @"resName"":""(.+?)""", 1) != string.Empty && builder.ToString().IndexOf(RemotelyHtml) < 0);
                }
            }
            catch
            {
                return List;
            }

            try
            {
                // Groups 1 and 3 build the path link, group 2 is the pay type and group 4 the
                // title.
                Regex regex = new Regex(Resource1.String6, RegexOptions.IgnoreCase);
                MatchCollection mc = regex.Matches(builder.ToString());

                if (mc.Count > 0)
                {
                    for (int i = 0; i < mc.Count; i++)
                    {
                        GroupCollection gc = mc[i].Groups;
                        // The first entry whose pay type does not end in 0 stops parsing, so later
                        // free chapters are dropped too.
                        if (!gc[2].Value.EndsWith("0"))
                        { Vip = true; break; }
                        Catalog_Struct catalog_Struct = new Catalog_Struct();
                        catalog_Struct.title = Sharing.removeIllegalChar(ToChar(gc[4].Value));
                        catalog_Struct.urlTxt = string.Format(@"http://www.lrts.me/ajax/path/4/{0}/{1}", gc[1].Value, gc[3].Value);
                        catalog_Struct.mp3_32 = string.Empty;
                        List.Add(catalog_Struct);
                    }
                }
            }
            catch { }
            // A parse failure returns the chapters added up to that point.
            return List;

        }


        #region 32位编码解密方法

        /// <summary>
        /// 编码解密方法
        /// </summary>
        /// <param name="txt">加密过的ASCII码</param>
        /// <returns>Unicode编码</returns>
        string ToChar(string txt)
        {
            try
            {
                // Only hexadecimal character references such as &#x4e2d; are decoded. Each match
                // replaces every copy of the same reference in the string.
                Regex regex = new Regex(@"&#x(\w+?);", RegexOptions.IgnoreCase);
                MatchCollection mc = regex.Matches(txt);
                if (mc.Count > 0)
                {
                    for (int i = 0; i < mc.Count; i++)
                    {
                        { GroupCollection gc = mc[i].Groups;
                            // convertToint returns -1 for a group that is not pure hex, such as
                            // one containing g. The cast to char keeps only the low 16 bits, so
                            // such a reference becomes U+FFFF.
                            char con = (char)convertToint(gc[1].Value);
                            // After the first replacement, a later match of the same reference
                            // finds nothing left to replace, so repeats cost nothing.
                            txt = txt.Replace("&#x" + gc[1].Value + ";", con.ToString());
                        }
                    }
                }
            } catch { }
            return txt;
          }
        /// <summary>
        /// 十六进制转换
        /// </summary>
        /// <param name="sum">要计算的数字</param>
        /// <returns>返回Int值</returns>
        long convertToint(string sum)
        {
            long num = 0;
            // Reversing puts the digit of weight 16^i at index i. For example, "4e2d" becomes
            // d,2,e,4: 13 + 2·16 + 14·256 + 4·4096 = 20013.
            char[] chars = sum.ToCharArray().Reverse().ToArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Any non-hex character makes the whole result -1.
                if (isLetters(chars[i]) == -1)
                {
                    num = -1; break;
                }
                num += (long)(isLetters(chars[i]) * Math.Pow(16, i));
            }
            return num;
        }

        /// <summary>
        /// 比较字符获取需要的值
        /// </summary>
        /// <param name="c">要检查的字符</param>
        /// <returns>返回字符的Int转换值</returns>
        int isLetters(char c)
        {
            int v = 0;
            switch (c = char.ToLower(c))
            {
                case '0': v = 0; break;
                case '1': v = 1; break;
                case '2': v = 2; break;
                case '3': v = 3; break;
                case '4': v = 4; break;
                case '5': v = 5; break;
                case '6': v = 6; break;
                case '7': v = 7; break;
                case '8': v = 8; break;
                case '9': v = 9; break;
                case 'a': v = 10; break;
                case 'b': v = 11; break;
                case 'c': v = 12; break;
                case 'd': v = 13; break;
                case 'e': v = 14; break;
                case 'f': v = 15; break;
                default: v = -1; break;
            }
            return v;
        }
        #endregion

        /// <summary>
        /// 获取专辑页数等
        /// </summary> 
        /// <param name="url">专辑网址</param>
        /// <returns>获取到的章节数量</returns>
        private int GetPage(string url, string RegexText)
        {
            try
            {
                readHtml.RequestHeaders_class requestHeaders = new readHtml.RequestHeaders_class();//请求表头设置
                requestHeaders._Referer = url;
                requestHeaders._UserAgent = Resource1.PC115;
                string html = readHtml.HTTP.GetUrlHtml(url, requestHeaders, 6000);
                if (html == string.Empty) return 0;//如果没有获取到专辑数量返回0
                if (!int.TryParse(Sharing.RegexGetText(html, @RegexText, 2), out Album.Count))
                    Album.Count = 0;//将内容转换成Int32

                getAlbum(html);//读取专辑信息
            }
            catch {
                Album.Count = 0;
            }
            return Album.Count;
        }

         /// <summary>
         /// Fills the album name, Broadcast, classification and a fixed source text from the page,
         /// ignoring any exception. The color it sets is overwritten by getCatalog once GetPage
         /// returns.
         /// </summary>
         void getAlbum(string html)
        {
            try {
                Album.ProgressColor = Color.Green;//专辑页数获取正确，可以正常下载
                Album.AlbumName = Sharing.RegexGetText(html, "<h1 class=\"nowrap\">(.*?)<", 1);//专辑名称
                Album.Broadcast = Sharing.RegexGetText(html, "class=\"g-user-shutdown\">(.+?)<\\/a>", 1);
                // Group 2 again skips the optional closing span tag.
                Album.classification = Sharing.RegexGetText(html, "类型：(</span>){0,1}(.+?)<", 2);
                Album.Source = "来源:懒人听书";
            }
            catch { }
        }

        /// <summary>
        /// 获取真实下载网址
        /// </summary>
        /// <param name="urlText">下载中转地址</param>
        /// <returns>真实下载地址</returns>
        public string getUrl(string urlText)
        {
            if(Sharing.RegexGetText(urlText, @"4/([0-9]+?/[0-9]+?)$", 1)==string.Empty) return string.Empty;              
            string m4a = string.Empty;
            string RemotelyHtml = string.Empty;
            readHtml.RequestHeaders_class requestHeaders = new readHtml.RequestHeaders_class();
            try
            {
                requestHeaders._UserAgent = Resource1.PC115;
                requestHeaders._Referer = @"http://www.lrts.me/playlist";
                RemotelyHtml = readHtml.HTTP.GetUrlHtml(urlText, requestHeaders, 9000);
                m4a = Sharing.RegexGetText(RemotelyHtml, "\"(https{0,1}://.+?\\.mp3.*?)\"", 1);
            }
            catch { }
            return m4a;
        }

        /// <summary>
        /// 获取请求表头
        /// </summary>
        /// <param name="UrlT">请求地址</param>
        /// <param name="m4a">请求文件Url</param>
        /// <returns>返回请求头设置</returns>
        public readHtml.RequestHeaders_class getRequestHeaders(string UrlT,string m4a)
        {
             readHtml.RequestHeaders_class requestHeaders = new readHtml.RequestHeaders_class();
             requestHeaders._Referer = UrlT;
             requestHeaders._ContentType = m4a.IndexOf("mp3") > -1 ? "audio/mpeg" : "audio/x-m4a"; ;
             requestHeaders._Host = Sharing.RegexGetText(m4a, @"https*://(.*?)/", 1);
             return requestHeaders;
        }
    }
}
