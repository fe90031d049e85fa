/*
 * Reads and updates single values in XML config files under the site's ~/Admins/Configs folder.
 * Every call loads the file fresh and selects one node by a path such as configuration/Name; an
 * update then writes the whole document back. Nothing is cached, so each call sees the file's
 * current content. Readers return an empty string for a missing node, while the update methods
 * need the node to exist.
 */
using System.Web;

namespace General
{
    public class Xmls
    {

        //获得Xml文件节点值
        public string GetXmlNode(string strXmlPath, string strNode)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strXmlPath);
            // strNode is an XPath from the document root, e.g. configuration/SiteName.
            System.Xml.XmlNode Node = xmlDoc.SelectSingleNode(strNode);

            return Node == null ? "" : Node.InnerText;
        }

        //获得公司资料某配置节点值
        public string GetBasicSetNode(string strNodeName)
        {
            string appPath = HttpContext.Current.Server.MapPath("~/Admins/Configs/BasicSet.config");
            // The configuration root is prefixed here, so callers pass only the child element
            // name.
            return GetXmlNode(appPath, "configuration/"+strNodeName);
        }

        //修改公司资料某配置节点值
        public string UpBasicSetNode(string strNodeName,string strXmlValue)
        {
            string appPath = HttpContext.Current.Server.MapPath("~/Admins/Configs/BasicSet.config");
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(appPath);
            System.Xml.XmlNode xmlNode = xmlDoc.SelectSingleNode("configuration/" + strNodeName);
            // The node must already exist; otherwise SelectSingleNode returns null and this
            // assignment throws.
            xmlNode.InnerText = strXmlValue;
            // Save rewrites the whole file, so the process needs write access to it.
            xmlDoc.Save(appPath);
            // Returns the value it was given, not a value read back from the file.
            return strXmlValue;
        }

        //得到公司资料所有配置节点值列表
        public System.Xml.XmlNodeList GetBasicSetList()
        {
            string appPath = HttpContext.Current.Server.MapPath("~/Admins/Configs/BasicSet.config");
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(appPath);
            // ChildNodes includes every kind of child node, such as comments, not only elements.
            return xmlDoc.SelectSingleNode("configuration").ChildNodes;
        }

        /// <summary>
        /// Unlike UpBasicSetNode, this takes a path that is used as given and a full XPath, and the
        /// node must exist.
        /// </summary>
        public string UpdateXmlNode(string path, string nodeName, string nodeValue)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(path);
            System.Xml.XmlNode xmlnode = xmldoc.SelectSingleNode(nodeName);
            xmlnode.InnerText = nodeValue;
            xmldoc.Save(path);
            return nodeValue;
        }
        
        
        



        public string GetTemplatesNode()
        {
            string appPath = HttpContext.Current.Server.MapPath("~/Admins/Configs/Templates.config");
            return GetXmlNode(appPath, "configuration/TemplatesName");
        }
            
        public string GetContactNode(string strNodeName)
        {
            string appPath = HttpContext.Current.Server.MapPath("~/Admins/Configs/ContactInfo.config");
            // This file's root element is contactInfo, not configuration.
            return GetXmlNode(appPath, "contactInfo/"+strNodeName);
        }

        public string GetServiceSystemNode(string strNodeName)
        {
            string appPath = HttpContext.Current.Server.MapPath("~/Admins/Configs/ServiceSystem.config");
            return GetXmlNode(appPath, "configuration/" + strNodeName);
        }



    }
}
