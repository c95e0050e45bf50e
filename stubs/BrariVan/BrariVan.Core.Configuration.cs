// Stand-in for the maker's business and data layer (BrariVan.Core.Configuration): the members the Dashboard add-in calls.
using System.IO;
using System.Xml;

namespace BrariVan.Core.Configuration
{
    /// <summary>
    /// A section of an add-in's settings file: &lt;section name="..."&gt; elements holding
    /// &lt;parameter name="..." value="..."/&gt; elements and further sections.
    /// </summary>
    public class ConfigurationSection
    {
        private readonly XmlElement _element;

        private ConfigurationSection(XmlElement element) { _element = element; }

        public static ConfigurationSection Load(string path)
        {
            XmlDocument document = new XmlDocument();
            if (File.Exists(path)) document.Load(path);
            else document.LoadXml("<configuration/>");
            return new ConfigurationSection(document.DocumentElement);
        }

        public ConfigurationSection GetSubsection(string name)
        {
            XmlElement element = (XmlElement)_element.SelectSingleNode("section[@name='" + name + "']");
            return element == null ? null : new ConfigurationSection(element);
        }

        public string GetStringParameterValue(string name)
        {
            XmlElement element = (XmlElement)_element.SelectSingleNode("parameter[@name='" + name + "']");
            return element == null ? null : element.GetAttribute("value");
        }
    }

}
