// Stand-in for Microsoft.Practices.EnterpriseLibrary (Common.Configuration, ExceptionHandling.Configuration):
// the attribute and handler data type the program's exception handlers carry. Written from the callers only.
using System;
using System.Configuration;
using System.Xml;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>Names the configuration data type that describes the class in a configuration file.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }

    /// <summary>
    /// Section handler for the "exceptionHandling" and "loggingConfiguration" sections: hands the section's XML
    /// to ExceptionPolicy and Logger, which read it.
    /// </summary>
    public class XmlSectionHandler : IConfigurationSectionHandler
    {
        public object Create(object parent, object configContext, XmlNode section)
        {
            return section;
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    /// <summary>Marks an exception handler that is built from its configuration attributes.</summary>
    public class CustomHandlerData
    {
    }
}
