/*
 * Fetches promotional title/URL entries from a fixed HTTP endpoint on a background thread and
 * hands them out in rotation. Init starts the worker. ThreadGetAdvData fills m_AdvArray, sets
 * m_iAdvIndex and finally sets m_bSucc. Until that flag is set, GetNextAdv returns a built-in
 * default title and URL; after that it cycles through the list. The list, index and flag are
 * shared between the worker thread and callers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Threading;


namespace OBROVIK.Common
{
    
	/// <summary>
	/// One parsed entry, taken from the url, title and color tags of a single response segment.
	/// </summary>
	public  class AdvNode
	{
        public string url;
        public string title;
        public string color;
	}

    public class ObrovikAdv
    {
        List<AdvNode> m_AdvArray = new List<AdvNode>();
        
        /// <summary>
        /// Stays -1 until the fetch stores at least one entry; after that it is the position of the
        /// next entry to hand out.
        /// </summary>
        int m_iAdvIndex = -1;
        string m_AdvUrl = "http://api.vendor.example/softads.asp?key=YOUR_APP_KEY";
        bool m_bSucc = false;

 
        //获得下一个卖点
        //外部调用，获取下一个卖点
        public string GetNextAdv(ref string strUrl)
		{
            strUrl = "http://www.vendor.example";

            string szAdTitle = "示例软件，服务器安全专家";

            // Before the fetch finishes, or if Init was never called, the caller gets the
            // defaults.
            if (!m_bSucc)
            {
                return szAdTitle;
            }

            // If the fetch finished with an empty list, the defaults are still returned.
            if (m_AdvArray.Count != 0 && m_iAdvIndex < m_AdvArray.Count)
            {
                szAdTitle = m_AdvArray[m_iAdvIndex].title;
                strUrl = m_AdvArray[m_iAdvIndex].url;
                m_iAdvIndex++;
                // Wraps around: with three entries, successive calls return entries 0, 1, 2, 0 and
                // so on.
                if (m_iAdvIndex >= m_AdvArray.Count)
                {
                    m_iAdvIndex = 0;
                }
            }


            return szAdTitle;
		}

        public bool Init()
        {
            // m_AdvArray is not cleared, so each further Init call starts another thread that
            // appends the entries again.
            m_bSucc = false;

            //创建线程访问url获取内容
            Thread thread = new Thread(new ThreadStart(ThreadGetAdvData));
            thread.IsBackground = true;
            thread.Start();

            // Returns true at once, before any data arrives; the outcome of the fetch is never
            // reported here.
            return true;
        }

        //更新卖点列表
        public void ThreadGetAdvData()
        {
            try
            {
                Uri httpURL = new Uri(m_AdvUrl);
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(httpURL);
                HttpWebResponse httpResp = (HttpWebResponse)httpReq.GetResponse();
                // Any status other than 200 ends the attempt with an empty list, so callers keep
                // getting the defaults.
                if (httpResp.StatusCode != HttpStatusCode.OK)
                {
                    httpResp.Close();
                    m_bSucc = true;
                    return;
                }
            
                System.IO.Stream resStream = httpResp.GetResponseStream();
                System.IO.StreamReader streamReader = new System.IO.StreamReader(resStream, System.Text.Encoding.Default);
                string html = streamReader.ReadToEnd();


                if (html.IndexOf("<##>") != -1)
                {
                    string szUrl = "";
                    string szTitle = "";
                    string szColor = "";

                    // Entries are separated by "<##>", which is turned into "|" before splitting.
                    // A "|" inside an entry therefore splits it too. A response without the marker
                    // yields no entries at all.
                    html = html.Replace("<##>", "|");

                    string[] szSiteList = html.Split('|');
                    foreach (string szLine in szSiteList)
                    {
                        szUrl = ObrovikApi.GetHtmlData(szLine, "<url>", "</url>");
                        szTitle = ObrovikApi.GetHtmlData(szLine, "<title>", "</title>");
                        szColor = ObrovikApi.GetHtmlData(szLine, "<color>", "</color>");

                        // Segments missing a url or a title are skipped; the color may be empty.
                        if ((szTitle.Length != 0) && (szUrl.Length != 0))
                        {
                            AdvNode newNode = new AdvNode();
                            newNode.title = szTitle;
                            newNode.url = szUrl;
                            newNode.color = szColor;

                            m_AdvArray.Add(newNode);
                        }
                    }
                }

                if(m_AdvArray.Count!=0)
                    m_iAdvIndex = 0;


                httpResp.Close();

            }
            catch (System.Exception) { }

            // Also reached after any exception, so the flag means the attempt has finished, not
            // that it succeeded.
            m_bSucc = true;
            return;
        }
    }
}
