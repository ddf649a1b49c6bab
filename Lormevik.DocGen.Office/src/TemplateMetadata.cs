/*
 * Builds a Word document's template metadata from its custom XML parts and its SharePoint custom
 * document properties, and can then refresh license, permissions and missing template properties
 * from the server. The constructor only reads local document data, and GetInfoFromServer must be
 * called afterwards to reach the server. GetInfoFromServer ends by adjusting the startup type and
 * merge flags according to the license edition. SaveProperties writes Properties back into the
 * document as a replacement LormevikTemplate XML part and writes the list id back as well.
 */
using System;
using System.Linq;
using Document = Microsoft.Office.Interop.Word.Document;
using Lormevik.DocGen.Contracts;
using System.Globalization;
using Lormevik.DocGen.Office.WSInterface;
using Microsoft.Office.Tools.Word;
using Lormevik.DocGen.Office.WSUtility;
using Lormevik.DocGen.Office.WSTemplates;
using Lormevik.Generation.Common;

namespace Lormevik.DocGen.Office
{
    /// <summary>
    /// Represents Lormevik potision for a sharepoint location and its ownering word document
    /// </summary>
    public class TemplateMetadata
    {
        #region members
        /// <summary>
        /// Ids are kept as the raw strings read from custom properties. The Guid getters convert
        /// them on every read, returning Guid.Empty for an empty string; new Guid throws
        /// FormatException for any other non-GUID text.
        /// </summary>
        private string _siteId = string.Empty;
        private string _webId = string.Empty;
        private string _listId = string.Empty;
        private string _serverUrl = string.Empty;
        /// <summary>
        /// The constructor always overwrites this default. Boolean.TryParse sets it to false when
        /// the IsMerged property is missing or is not "true" or "false".
        /// </summary>
        private bool _isMerged = true;
        private ApplicationFactory _factory;
        private Document _ownerDocument;
        private License _license;
        private Permissions _permissions;
        private bool _isGuidedCartAllowed;
        #endregion

        #region properties
        // Lormevik Template 
        public TemplateBase Properties { get; set; }

        public Document OwnerDocument 
        {
            get { return _ownerDocument; }
            set { _ownerDocument = value; }
        }
        public ApplicationFactory Factory
        {
            get { return _factory; }
            set { _factory = value; }
        }

        public Guid SiteId
        {
            get
            {
                if (string.IsNullOrEmpty(this._siteId))
                    return Guid.Empty;
                else
                    return new Guid(this._siteId);
            }
        }

        public Guid WebId
        {
            get
            {
                if (string.IsNullOrEmpty(this._webId))
                    return Guid.Empty;
                else
                    return new Guid(this._webId);
            }
        }

        public Guid ListId
        {
            get
            {
                if (string.IsNullOrEmpty(this._listId))
                    return Guid.Empty;
                else
                    return new Guid(this._listId);
            }

            // Guid.ToString() yields the hyphenated form without braces, and SaveProperties adds
            // the braces itself when writing the content type property.
            set { this._listId = value.ToString(); }
        }

        public string ServerUrl
        {
            get { return this._serverUrl; }
        }

        public bool IsMerged
        {
            get { return _isMerged; }
        }

        public License License
        {
            get { return _license; }
            set { _license = value; }
        }

        public Permissions Permissions
        {
            get { return _permissions; }
            set { _permissions = value; }

        }

        // identify if xml part is allowed
        public bool IsGuidedCartAllowed
        {
            get { return _isGuidedCartAllowed; }
            set { _isGuidedCartAllowed = value; }
        }

        /// <summary>
        /// A null document and any exception thrown while reading FullName both give an empty
        /// string, so Equals can compare this property without throwing.
        /// </summary>
        public string SafeFullName
        {
            get
            {
                try
                {
                    if (_ownerDocument != null)
                        return _ownerDocument.FullName;
                }
                catch (Exception) { }
                return string.Empty;
            }
        }
        #endregion

        public bool SkipPreChecks;
        public bool Initialized;

        #region the one way constructor - only assignments
        public TemplateMetadata(Document document, ApplicationFactory factory)
        {
            // first of all, retrieve template metadata
            this.Properties = null;

            foreach (Microsoft.Office.Core.CustomXMLPart customXMLPart in document.CustomXMLParts)
            {
                // If more than one LormevikTemplate part exists, the last one read wins.
                if (customXMLPart.DocumentElement.BaseName == "LormevikTemplate")
                {
                    // Properties stays null when no LormevikTemplate part exists, and
                    // GetInfoFromServer then tries to fetch it from the gallery.
                    this.Properties = Serialiser.DeserializeString<TemplateBase>(customXMLPart.XML);
                }
                else if (customXMLPart.DocumentElement.BaseName == "contentTypeSchema")
                {
                    // enable guided cart if the xml content is hooked
                    if (customXMLPart.XML.Contains("xsd:element name=\"TemplateXml\""))
                    {
                        // The flag is only ever set to true here, and nothing in this class resets
                        // it.
                        _isGuidedCartAllowed = true;
                    }
                }
            }

            this._ownerDocument = document;			
            // These reads come after the XML scan but do not depend on it. An empty SPServerURL
            // later keeps GetInfoFromServer and CheckStartupTypeAllowed from touching the server
            // settings.
            this._siteId = UtilDocument.GetCustomProperty(document, "SPSiteID");
            this._webId = UtilDocument.GetCustomProperty(document, "SPWebID");
            this._listId = UtilDocument.GetCustomProperty(document, "SPListID");
            this._serverUrl = UtilDocument.GetCustomProperty(document, "SPServerURL");
            this._factory = factory;

            string value = UtilDocument.GetCustomProperty(document, "IsMerged");
            Boolean.TryParse(value, out _isMerged);
        }
        #endregion

        /// <summary>
        /// Get info from server
        /// </summary>
        public void GetInfoFromServer()
        {
            
            // The server is contacted only for a document with a stored server URL that is not
            // marked as merged. The license is fetched first, and any missing Properties are
            // fetched and saved before permissions are requested, because the permissions call
            // takes Properties.
            if (_serverUrl != string.Empty && !this._isMerged)
            {
                _license = CommonFunctions.GetCurrentLicense(_serverUrl);

                // retrieve from server if missing locally
                if (this.Properties == null)
                {
                    this.Properties = this.GetTemplateMetadataFromGallery(_ownerDocument);
                    SaveProperties(this.Properties);
                }

                _permissions = CommonFunctions.GetCurrentUserPermission(_serverUrl, this.Properties);

            }

            // This runs even when the server was skipped, but it returns early without Properties
            // or a server URL.
            CheckStartupTypeAllowed();

        }

        #region overaided method
        /// <summary>
        /// Ids are compared as the stored strings, so the same GUID written with different letter
        /// case or braces counts as different. Properties, License and Permissions take no part in
        /// the comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            TemplateMetadata other = obj as TemplateMetadata;

            if (other == null)
                return false;

            if (other.SafeFullName != this.SafeFullName)
                return false;

            if (other.ServerUrl != this.ServerUrl)
                return false;

            if (other._siteId != this._siteId)
                return false;

            if (other._webId != this._webId)
                return false;

            if (other._listId != this._listId)
                return false;

            if (other._isMerged != this._isMerged)
                return false;

            return true;
        }
        #endregion

        #region methods
        private void CheckStartupTypeAllowed()
        {
            // exit if no metadata found
            if (this.Properties == null || string.IsNullOrEmpty(_serverUrl))
                return;

            if (this._license != null)
            {
                // A null license leaves the startup type unchanged, and any edition other than
                // ENTERPRISE forces it to None.
                if (this._license.Edition != "ENTERPRISE")
                {
                    this.Properties.StartupType = Lormevik.Generation.Common.Enumerations.StartupType.None;
                }
            }

            // Any remaining startup type turns off both merge options. For example, an ENTERPRISE
            // license with a non-None startup type disables add and update merge, while a
            // non-ENTERPRISE license resets the type to None and leaves the merge flags as they
            // were.
            if (this.Properties.StartupType != Lormevik.Generation.Common.Enumerations.StartupType.None)
            {
                this.Properties.AddMergeEnabled = false;
                this.Properties.UpdateMergeEnabled = false;
            }
        }

        private TemplateBase GetTemplateMetadataFromGallery(Document document)
        {
            Templates templateWebService = ServiceManager.GetTemplateService(this._serverUrl);
            // new Guid throws when _siteId or _webId is empty, so this needs both properties to be
            // present. The lookup is keyed by the document's name and the current culture LCID.
            byte[] templateProperties = templateWebService.GetOldLatestTemplateProperties(new Guid(_siteId), new Guid(_webId), document.Name, System.Globalization.CultureInfo.CurrentCulture.LCID);
            return Serialiser.DeserializeByteArray<TemplateBase>(templateProperties);
        }

        public void SaveProperties()
        {
            SaveProperties(this.Properties);
        }

        public void SaveProperties(TemplateBase templateProperties)
        {
            // The byte array is serialized before IsRemoteTemplate is cleared, so the
            // disassociation call receives the properties with the remote flag still set. The
            // string written into the document is serialized afterwards and carries the cleared
            // flag.
            byte[] data = Serialiser.SerializeToByteArray(templateProperties);

            if (templateProperties.IsRemoteTemplate)
            {
                Templates templateWebService = ServiceManager.GetTemplateService(this._serverUrl);
                templateWebService.DisassociateRemoteTemplate(data, CultureInfo.CurrentCulture.LCID);
                templateProperties.IsRemoteTemplate = false;
            }

            string outputString = Serialiser.SerializeToString(templateProperties);

            // Only the first LormevikTemplate part is removed before the new one is added.
            foreach (Microsoft.Office.Core.CustomXMLPart customXMLPart in _ownerDocument.CustomXMLParts)
            {
                if (customXMLPart.DocumentElement.BaseName == "LormevikTemplate")
                {
                    customXMLPart.Delete();
                    break;
                }
            }
            // The new part is added even when no old part was found, so a document without
            // template XML gains one here.
            _ownerDocument.CustomXMLParts.Add(outputString);

            // The list id is written back in two places: as the custom property without braces,
            // and as the content type's ListId in braces.
            UtilDocument.SetCustomProperty(_ownerDocument, "SPListID", _listId);
            UtilDocument.SetContentTypeProperty(_ownerDocument, "ListId", "{" + _listId + "}");
        }
        #endregion
    }
}
