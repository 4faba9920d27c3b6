/*
 * Holds one region's display name with its internal and external host, the unit Config's lookups
 * search and return from.
 */
namespace OBROVIK.Yun.UI
{
    public class EndpointServer
    {
        public string areaName { get; set; }
        public string innerServer { get; set; }
        public string outServer { get; set; }

        public EndpointServer(string strName, string strIn, string strOut)
        {
            areaName = strName;
            innerServer = strIn;
            outServer = strOut;

        }
    }
}
