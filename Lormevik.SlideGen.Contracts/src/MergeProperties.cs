#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

#endregion

namespace Lormevik.SlideGen.Contracts
{
	[Serializable]
	public class MergeProperties
	{
		[XmlIgnore]
		private List<MergedContentSection> _mergedContentSections;

		/// <summary>
		/// Denotes the Slide Generation version used to create the template properties.
		/// </summary>
		public String Version { get; set; }

		/// <summary>
		/// Denotes the URL associated with the created template.
		/// </summary>
		public String TemplateUrl { get; set; }
		public Guid TemplateUniqueID { get; set; }

		/// <summary>
		/// Denotes whether Refresh is allowed on this Template during refresh.
		/// </summary>
		public bool AllowRefresh { get; set; }

		[XmlIgnore]
		public List<EngineTag> EngineTags { get; set; }

		[XmlIgnore]
		public List<EngineTag> TableTags { get; set; }

		public List<EngineTag> InputTags { get; set; }
		public List<Stitch> Stitches { get; set; }
		public TemplateConditionDefinition Conditions { get; set; }

		[XmlIgnore]
		public List<MergedContentSection> MergedContentSections
		{
			// A list is created and kept on first access while the field is null.
			get { return _mergedContentSections ?? (_mergedContentSections = new List<MergedContentSection>()); }
			set { _mergedContentSections = value; }
		}

		public bool PreserveEmptyStitches { get; set; }

		public bool IsStitch { get; set; }

		public MergeProperties()
		{
			this.Conditions = new TemplateConditionDefinition();
            // InputTags and Stitches are not created here, so callers must set them before
            // GetAllInputTags or SerializeDataTables.
            TableTags = new List<EngineTag>();
		}

		/// <summary>
		/// Combines the template's input tags with each stitch's and removes duplicates by name
		/// ignoring case and surrounding spaces; the first occurrence wins.
		/// </summary>
		public List<object[]> GetAllInputTags()
		{
			List<object[]> allInputTags = new List<object[]>();
			allInputTags.AddRange(EngineTag.ConvertToObjectArray(InputTags));
			foreach (Stitch stitch in Stitches)
			{
				allInputTags.AddRange(stitch.InputTags);
			}

			return allInputTags.Distinct(new InputTagNameComparer()).ToList();
		}

		public void SerializeDataTables()
		{
			foreach (EngineTag tag in TableTags)
			{
				if (tag != null)
				{
					tag.SerializeDataTables();
				}
			}

			foreach (EngineTag tag in InputTags)
			{
				if (tag != null)
				{
					tag.SerializeDataTables(); 
				}
				
			}
		}

		/// <summary>
		/// Converts a Serialized version of MergeProperties to
		/// an object.
		/// </summary>
		[Obsolete("This method is deprecated, please use the serialisation methods in Lormevik.SlideGen.Shared.Serialiser.")]
		public static MergeProperties DeserializeMergeProperties(string xml)
		{
			byte[] byteArray = Encoding.UTF8.GetBytes(xml);
			using (MemoryStream memoryStream = new MemoryStream(byteArray, false))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(MergeProperties));
				return (MergeProperties)serializer.Deserialize(memoryStream);
			}
		}

		/// <summary>
		/// Converts MergeProperties object of an object type 
		/// to an XML.
		/// </summary>
		[Obsolete("This method is deprecated, please use the serialisation methods in Lormevik.SlideGen.Shared.Serialiser.")]
		public static string SerializeMergeProperties(MergeProperties mergeProperties)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(MergeProperties));
			XmlSerializerNamespaces serializerNamespaces = new XmlSerializerNamespaces();
			// The empty prefix mapping keeps the default xsi and xsd namespace declarations out of
			// the output.
			serializerNamespaces.Add("", "");
			using (StringWriter stringWriter = new StringWriter())
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.OmitXmlDeclaration = true;

				using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, settings))
				{
					serializer.Serialize(xmlWriter, mergeProperties, serializerNamespaces);
					// The XmlWriter is flushed before the string is read.
					xmlWriter.Flush();
					return stringWriter.ToString();
				}
			}
		}

		/// <summary>
		/// Compares input tags by element 0 only, trimmed and lower-cased.
		/// </summary>
		public class InputTagNameComparer : IEqualityComparer<object[]>
		{
			public bool Equals(object[] tagOne, object[] tagTwo)
			{
				return tagOne[0].ToString().Trim().ToLower() == tagTwo[0].ToString().Trim().ToLower();
			}
			public int GetHashCode(object[] tag)
			{
				// The hash uses element 0 trimmed and lower-cased, matching Equals.
				return tag[0].ToString().Trim().ToLower().GetHashCode();
			}
		}

	}
}
