/*
 * Applies an XSLT stylesheet, read from the xslt location, to an XML string and returns the
 * transform output as text. The XML is parsed into an XmlDocument, the stylesheet is compiled, and
 * the output is collected in a StringWriter.
 */
using DevExpress.XtraEditors;
using QualeNo;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace QualeNo
{
    public class XMLServices
    {
        public static string XMLtoHTML(string xml, string xslt)
        {
            StringWriter sw = new StringWriter();
            XslCompiledTransform xsl = new XslCompiledTransform();
            XmlDocument doc = new XmlDocument();
            // Malformed xml throws here, before the stylesheet is read.
            doc.LoadXml(xml);

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;
            using XmlReader reader = XmlReader.Create(xslt, settings);
            

            xsl.Load(reader, XsltSettings.TrustedXslt, new XmlUrlResolver());
            
            xsl.Transform(doc.CreateNavigator(), null, sw);
            reader.Close();

            // Everything the transform wrote into sw is returned as one string.
            return  sw.ToString();


        }
    }
}
