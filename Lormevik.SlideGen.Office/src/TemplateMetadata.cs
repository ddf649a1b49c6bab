/*
 * Gathers template settings for a PowerPoint presentation. The constructor reads an embedded
 * LormevikTemplate part into Properties, sets the guided-cart flag from a content type schema, and
 * copies the SharePoint document properties into string fields. GetInfoFromServer must come after
 * construction because it uses those fields: it contacts the server only for an unmerged
 * presentation that has a server URL, loads properties from the gallery when none were embedded,
 * and then adjusts the startup settings. SaveProperties replaces the embedded template part and
 * writes the list ID back to the document.
 */
using System;
using System.Xml;
using d = Microsoft.Office.Interop.PowerPoint;
using Lormevik.SlideGen.Contracts;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Office.WSTemplates;
using Lormevik.SlideGen.Office;

namespace Lormevik.SlideGen.Office
{
    public class TemplateMetadata
    {
        #region fields & properties

        private Microsoft.Office.Interop.PowerPoint.Presentation _ownerPresentation;
        public TemplateBase Properties { get; set; }
        public Microsoft.Office.Interop.PowerPoint.Presentation OwnerPresentation 
        { 
            get 
            {
                return _ownerPresentation;
            } 
            set 
            {
                _ownerPresentation = value;
            } 
        }
        
        private string _siteId = string.Empty;
        /// <summary>
        /// An empty stored ID gives Guid.Empty; any non-empty text that is not a GUID makes the
        /// Guid constructor throw FormatException on every read.
        /// </summary>
        public Guid SiteId 
        {
            get
            {
                if (string.IsNullOrEmpty(_siteId))
                    return Guid.Empty;
                else
                    return new Guid(_siteId);
            }
        }

        private string _webId = string.Empty;
        public Guid WebId 
        {
            get
            {
                if (string.IsNullOrEmpty(_webId))
                    return Guid.Empty;
                else
                    return new Guid(_webId);
            }
        }

        private string _listId = string.Empty;
        /// <summary>
        /// The setter stores the default "D" format, which has no braces, so the save at the end
        /// wraps the value in braces for the content-type property.
        /// </summary>
        public Guid ListId
        {
            get
            {
                if (string.IsNullOrEmpty(_listId))
                    return Guid.Empty;
                else
                    return new Guid(_listId);
            }
            set
            {
                _listId = value.ToString();
            }
        }

        private string _serverUrl = string.Empty;
        public string ServerUrl
        {
            get
            {
                return _serverUrl;
            }
        }

        /// <summary>
        /// The true default holds only until the constructor runs, where TryParse replaces it.
        /// </summary>
        private bool _isMerged = true;
        public bool IsMerged 
        {
            get
            {
                return _isMerged;
            }
        }

        private License _license;
        public License License 
        {
            get
            {
                return _license;
            }
            set
            {
                _license = value;
            }
        }

        private Permissions _permissions;
        public Permissions Permissions 
        {
            get
            {
                return _permissions;
            }
            set
            {
                _permissions = value;
            }
        }

        private bool _isGuidedCartAllowed;
        public bool IsGuidedCartAllowed
        {
            get
            {
                return _isGuidedCartAllowed;
            }
            set
            {
                _isGuidedCartAllowed = value;
            }
        }

        /// <summary>
        /// Reading FullName through COM can throw, for example when the presentation is gone. Any
        /// exception is swallowed and an empty string returned, so Equals can compare this value
        /// without guarding.
        /// </summary>
        public  string SafeFullName
        {
            get
            {
                try
                {
                    if (_ownerPresentation != null)
                    {
                        return _ownerPresentation.FullName;
                    }
                }
                catch (Exception) { }
                return string.Empty;
            }
        }

        public bool SkipPreChecks = false;
        public bool Initialized = false;
        #endregion

        public TemplateMetadata(d.Presentation presentation)
        {
            // read template properties from the presentation
            Properties = null;
            // If several LormevikTemplate parts exist, the last one read wins.
            foreach (Microsoft.Office.Core.CustomXMLPart item in presentation.CustomXMLParts)
            {
                // If several LormevikTemplate parts exist, the last one read wins.
                if (item.DocumentElement.BaseName == "LormevikTemplate")
                {
                    Properties = Serialiser.DeserializeString<TemplateBase>(item.XML);
                }
                else if (item.DocumentElement.BaseName == "contentTypeSchema" &&
                    item.XML.Contains("xsd:element name=\"" + "TemplateXml" + "\""))
                {
                    // This is a plain substring test on the schema XML, so any schema that
                    // declares an element named TemplateXml turns the flag on.
                    _isGuidedCartAllowed = true;
                }
            }

            // read SharePoint properties from the presentation
            _serverUrl = Office.UtilPowerPoint.UtilPresentation.GetCustomProperty(presentation, "SPServerURL");
            _siteId = Office.UtilPowerPoint.UtilPresentation.GetCustomProperty(presentation, "SPSiteID");
            _webId = Office.UtilPowerPoint.UtilPresentation.GetCustomProperty(presentation, "SPWebID");
            _listId = Office.UtilPowerPoint.UtilPresentation.GetCustomProperty(presentation, "SPListID");
            string isMerged = Office.UtilPowerPoint.UtilPresentation.GetCustomProperty(presentation, "IsMerged");
            // TryParse sets the out field to false when it fails, so a missing or unparsable
            // IsMerged property makes the template count as unmerged. For example, "True" gives
            // true, while "" or "yes" gives false.
            Boolean.TryParse(isMerged, out _isMerged);
            _ownerPresentation = presentation;
        }

        public void GetInfoFromServer()
        {
            // With no server URL, or with a merged template, nothing is fetched, but
            // CheckStartupTypeAllowed still runs.
            if (_serverUrl != string.Empty && !_isMerged)
            {
                _license = CommonFunctions.GetCurrentLicense(_serverUrl);
                if (Properties == null)
                {
                    // Gallery properties are written back into the presentation at once, so the
                    // next construction finds them embedded and skips this lookup.
                    Properties = GetTemplateMetadataFromGallery(_ownerPresentation);
                    SaveProperties(Properties);
                }
                _permissions = CommonFunctions.GetCurrentUserPermission(_serverUrl, Properties);
            }
            CheckStartupTypeAllowed();
        }

        /// <summary>
        /// Equality covers only the document identity (full name, server URL, site, web and list
        /// IDs, merge flag). Properties, license and permissions are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            TemplateMetadata other = (TemplateMetadata)obj;
            if (other.SafeFullName != SafeFullName)
                return false;
            if (other.ServerUrl != ServerUrl)
                return false;
            if (other._siteId != _siteId)
                return false;
            if (other._webId != _webId)
                return false;
            if (other._listId != _listId)
                return false;
            if (other._isMerged != _isMerged)
                return false;
            return true;
        }

        /// <summary>
        /// The order of the two checks matters. When a license is present and its Edition is not
        /// "ENTERPRISE", StartupType is forced to None, so the second check leaves the merge flags
        /// alone. With an ENTERPRISE license, or no license, a StartupType other than None turns
        /// off both AddMergeEnabled and UpdateMergeEnabled.
        /// </summary>
        private void CheckStartupTypeAllowed()
        {
            if (Properties == null || string.IsNullOrEmpty(_serverUrl))
                return;

            if (_license != null && _license.Edition != "ENTERPRISE")
            {
                Properties.StartupType = Enumerations.StartupType.None;
            }
            if (Properties.StartupType != Enumerations.StartupType.None)
            {
                Properties.AddMergeEnabled = false;
                Properties.UpdateMergeEnabled = false;
            }
        }

        private TemplateBase GetTemplateMetadataFromGallery(d.Presentation presentation)
        {
            var client = ServiceManager.GetTemplateService(_serverUrl);
            // The lookup uses the presentation's file name and the current culture's LCID. The
            // site and web IDs are parsed here, so empty values throw before the service is
            // called.
            byte[] templateMetadata = client.GetOldLatestTemplateProperties(new Guid(_siteId), new Guid(_webId), presentation.Name, System.Globalization.CultureInfo.CurrentCulture.LCID);
            return Serialiser.DeserializeByteArray<TemplateBase>(templateMetadata);
        }

        public void SaveProperties()
        {
            SaveProperties(Properties);
        }

        public void SaveProperties(TemplateBase templateProperties)
        {
            // save template properties to presentation
            byte[] templateProp = Serialiser.SerializeToByteArray<TemplateBase>(templateProperties);
            // The bytes sent to the service are serialized before IsRemoteTemplate is cleared, so
            // the service receives true. The string stored below is serialized after the flag is
            // cleared, so it holds false.
            if (templateProperties.IsRemoteTemplate)
            {
                // to remove AddIn association from remote presentation
                var client = ServiceManager.GetTemplateService(_serverUrl);
                client.DisassociateRemoteTemplate(templateProp, System.Globalization.CultureInfo.CurrentCulture.LCID);
                templateProperties.IsRemoteTemplate = false;
            }

            string templateProperty = Serialiser.SerializeToString<TemplateBase>(templateProperties);

            XmlDocument doc;
            // Only the first CustomerData entry whose root is LormevikTemplate is deleted; the
            // loop stops at once after the Delete call.
            foreach (dynamic attrib in _ownerPresentation.CustomerData)
            {
                doc = new XmlDocument();
                doc.LoadXml(attrib.XML);
                if (doc.DocumentElement.Name == "LormevikTemplate")
                {
                    _ownerPresentation.CustomerData.Delete(attrib.Id);
                    break;
                }
            }

            // Likewise, only the first custom XML part named LormevikTemplate is removed.
            foreach (Microsoft.Office.Core.CustomXMLPart item in _ownerPresentation.CustomXMLParts)
            {
                if (item.DocumentElement.BaseName == "LormevikTemplate")
                {
                    item.Delete();
                    break;
                }
            }

            // The fresh part is added through CustomerData and then loaded with the serialized
            // properties.
            Microsoft.Office.Core.CustomXMLPart part = _ownerPresentation.CustomerData.Add();
            part.LoadXML(templateProperty);

            // save sharepoint properties
            Office.UtilPowerPoint.UtilPresentation.SetCustomProperty(_ownerPresentation, "SPListID", _listId);
            Office.UtilPowerPoint.UtilPresentation.SetContentTypeProperty(_ownerPresentation, "ListId", "{" + _listId + "}");
        }
    }
}
