/*
 * Builds the fixed list of document conversion formats offered for selection. Each entry pairs a
 * LormevikConversionType with a WASaveFormat, a file extension and a display name. GetAll creates
 * a new list and new objects on every call, so callers can change the returned entries without
 * affecting later calls. ToString returns Name, so a list bound to these objects shows the names.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Globalization;

using WASaveFormat = Lormevik.Generation.Common.Enumerations.WASaveFormat;
using LormevikConversionType = Lormevik.Generation.Common.Enumerations.LormevikConversionType;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Contracts
{
    public class WASConversionFormat
    {
        #region Public properties
        /// <summary>
        /// Display text. For every entry but the first it is built from a format label and the
        /// extension, for example "PDF (.pdf)".
        /// </summary>
        public String Name;
        public String Extension;
        /// <summary>
        /// Equal to the entry's position in the list that GetAll returns, from 0 to 6, so an index
        /// can be used to pick the matching entry from that list.
        /// </summary>
        public int DropDownIndex;
        /// <summary>
        /// Holds a LormevikConversionType value stored as an int.
        /// </summary>
        public int LormevikConversionType;
        /// <summary>
        /// Holds a WASaveFormat value stored as an int. The None entry never sets it, so it keeps
        /// the default 0.
        /// </summary>
        public int WASSaveFormat;
        #endregion

        #region Public methods
        /// <summary>
        /// Returns seven entries in dropdown order: None, MHTML, PDF, RTF, XML, XPS and Formatted.
        /// </summary>
        public static List<WASConversionFormat> GetAll()
        {
            List<WASConversionFormat> conversionFormats = new List<WASConversionFormat>();

            WASConversionFormat conversionFormatDefault = new WASConversionFormat();
            conversionFormatDefault.DropDownIndex = 0;
            conversionFormatDefault.LormevikConversionType = (int)Lormevik.Generation.Common.Enumerations.LormevikConversionType.None;
            // Only this name is localized, looked up from resources in the current culture. The
            // other names are fixed text that includes the extension.
            conversionFormatDefault.Name = ResourceManager.GetGlobalResourceObject("WASConversionFormat_None", CultureInfo.CurrentCulture);
            // The None entry has an empty extension and no save format of its own.
            conversionFormatDefault.Extension = "";
            conversionFormats.Add(conversionFormatDefault);

            WASConversionFormat conversionFormat1 = new WASConversionFormat();
            conversionFormat1.DropDownIndex = 1;
            conversionFormat1.LormevikConversionType = (int)Lormevik.Generation.Common.Enumerations.LormevikConversionType.MHTML;
            conversionFormat1.WASSaveFormat = (int)WASaveFormat.MHTML;
            conversionFormat1.Extension = ".mht";
            conversionFormat1.Name = String.Format("MHTML ({0})", conversionFormat1.Extension);
            conversionFormats.Add(conversionFormat1);

            WASConversionFormat conversionFormat2 = new WASConversionFormat();
            conversionFormat2.DropDownIndex = 2;
            conversionFormat2.LormevikConversionType = (int)Lormevik.Generation.Common.Enumerations.LormevikConversionType.PDF;
            conversionFormat2.WASSaveFormat = (int)WASaveFormat.PDF;
            conversionFormat2.Extension = ".pdf";
            conversionFormat2.Name = String.Format("PDF ({0})", conversionFormat2.Extension);
            conversionFormats.Add(conversionFormat2);

            WASConversionFormat conversionFormat3 = new WASConversionFormat();
            conversionFormat3.DropDownIndex = 3;
            conversionFormat3.LormevikConversionType = (int)Lormevik.Generation.Common.Enumerations.LormevikConversionType.RTF;
            conversionFormat3.WASSaveFormat = (int)WASaveFormat.RTF;
            conversionFormat3.Extension = ".rtf";
            conversionFormat3.Name = String.Format("RTF ({0})", conversionFormat3.Extension);
            conversionFormats.Add(conversionFormat3);

            WASConversionFormat conversionFormat4 = new WASConversionFormat();
            conversionFormat4.DropDownIndex = 4;
            conversionFormat4.LormevikConversionType = (int)Lormevik.Generation.Common.Enumerations.LormevikConversionType.XML;
            conversionFormat4.WASSaveFormat = (int)WASaveFormat.XML;
            conversionFormat4.Extension = ".xml";
            conversionFormat4.Name = String.Format("XML ({0})", conversionFormat4.Extension);
            conversionFormats.Add(conversionFormat4);

            WASConversionFormat conversionFormat5 = new WASConversionFormat();
            conversionFormat5.DropDownIndex = 5;
            conversionFormat5.LormevikConversionType = (int)Lormevik.Generation.Common.Enumerations.LormevikConversionType.XPS;
            conversionFormat5.WASSaveFormat = (int)WASaveFormat.XPS;
            conversionFormat5.Extension = ".xps";
            conversionFormat5.Name = String.Format("XPS ({0})", conversionFormat5.Extension);
            conversionFormats.Add(conversionFormat5);

            WASConversionFormat conversionFormat6 = new WASConversionFormat();
            conversionFormat6.DropDownIndex = 6;
            conversionFormat6.LormevikConversionType = (int)Lormevik.Generation.Common.Enumerations.LormevikConversionType.Formatted;
            // The Formatted conversion type saves as XMLWORD2007 with a .docx extension, so its
            // name reads "Document (.docx)".
            conversionFormat6.WASSaveFormat = (int)WASaveFormat.XMLWORD2007;
            conversionFormat6.Extension = ".docx";
            conversionFormat6.Name = String.Format("Document ({0})", conversionFormat6.Extension);
            conversionFormats.Add(conversionFormat6);

            return conversionFormats;
        }

        public override String ToString()
        {
            // Gives the display name. This is null for an instance created with new that was never
            // filled in.
            return this.Name;
        }
        #endregion
    }
}
