/*
 * Declares COM interop definitions for parts of the Word object model, along with the enumerations
 * their members use. Each ComImport interface carries a Word GUID and a TypeIdentifier, so the
 * runtime treats it as equivalent to the matching type from the Word type library. DispId
 * attributes bind each member to its dispatch ID, so those numbers must stay as they are. The
 * collection interfaces use DISPID_NEWENUM, which lets them be walked with foreach. Enum values
 * cross the COM boundary as plain integers, so every explicit or implicit number below must match
 * the value Word uses.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Collections;

namespace Microsoft.Office.Interop.Word {
#pragma warning disable 108, 114

	/// <summary>
	/// Declares only enumeration, so each element comes back typed as object and must be cast to
	/// Shape before use.
	/// </summary>
	[ComImport, Guid("0002099F-0000-0000-C000-000000000046"), TypeIdentifier]
    [DefaultMember("Item")]
	public interface Shapes : System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT that Word
		/// returns in an IEnumerator. The new modifier replaces the inherited
		/// IEnumerable.GetEnumerator, so foreach over a Shapes reference binds to this COM member.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

    [ComImport, Guid("000209A0-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface Shape
	{
		/// <summary>
		/// The getter and setter share dispatch ID 115, and both marshal the value as a BSTR.
		/// </summary>
		string Name { [DispId(115)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(115)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// Read-only; the returned frame gives access to the shape's text through TextRange.
		/// </summary>
		TextFrame TextFrame { [DispId(121)][return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// MsoShapeType comes from the Office core namespace rather than from this one.
		/// </summary>
		Microsoft.Office.Core.MsoShapeType Type { [DispId(124)] get; }

		/// <summary>
		/// After this call, the Word object behind this reference has been removed from the
		/// document.
		/// </summary>
		[DispId(11)]
		void Delete();

		/// <summary>
		/// Returns the resulting inline shape as a separate COM interface.
		/// </summary>
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		InlineShape ConvertToInlineShape();

		/// <summary>
		/// Marshaled as a BSTR both ways, the same as Name.
		/// </summary>
		string AlternativeText { [DispId(131)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(131)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// Read-only integer with dispatch ID 139; it cannot be set through this interface.
		/// </summary>
		int ID { [DispId(139)] get; }
	}

	[ComImport, Guid("000209B2-0000-0000-C000-000000000046"), TypeIdentifier]
	public interface TextFrame
	{
		/// <summary>
		/// Returns a Word Range spanning the frame's text.
		/// </summary>
		Range TextRange { [DispId(1001)][return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Declared as int rather than bool, so callers must test it numerically instead of using
		/// it directly as a condition.
		/// </summary>
		int HasText { [DispId(5008)] get; }
	}

	[ComImport, Guid("000209B5-0000-0000-C000-000000000046"), TypeIdentifier]
    [DefaultMember("Item")]
	public interface ShapeRange : System.Collections.IEnumerable
	{
		/// <summary>
		/// Same DISPID_NEWENUM enumeration pattern as Shapes; elements come back as object.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

    [ComImport, Guid("0002092C-0000-0000-C000-000000000046"), TypeIdentifier]
	[DefaultMember("NameLocal")]
	public interface Style
	{
		/// <summary>
		/// Dispatch ID 0 marks this as the COM default member, which matches the
		/// DefaultMember("NameLocal") attribute on the .NET side.
		/// </summary>
		string NameLocal { [DispId(0)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; }

		/// <summary>
		/// BaseStyle is exposed as a pair of SpecialName accessor methods, not as a property, and
		/// its VARIANT value is marshaled to and from object.
		/// </summary>
		[DispId(1)]
		[SpecialName]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_BaseStyle();

		/// <summary>
		/// The value is passed by ref, so callers need a local variable, for example object b =
		/// name; style.set_BaseStyle(ref b).
		/// </summary>
		[DispId(1)]
		[SpecialName]
		void set_BaseStyle([In][MarshalAs(UnmanagedType.Struct)] ref object prop);

		/// <summary>
		/// Marshaled with the default bool conversion, in both get and set directions.
		/// </summary>
		bool Visibility { [DispId(19)] get; [DispId(19)][param: In] set; }

		/// <summary>
		/// Same get/set shape as Visibility, but under dispatch ID 25.
		/// </summary>
		bool QuickStyle { [DispId(25)] get; [DispId(25)][param: In] set; }
	}

	[ComImport, Guid("0002092D-0000-0000-C000-000000000046"), TypeIdentifier]
	[DefaultMember("Item")]
	public interface Styles : System.Collections.IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
	}

	/// <summary>
	/// The items are reached through the indexer rather than a declared GetEnumerator.
	/// </summary>
	[ComImport, Guid("0002098C-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface StoryRanges : System.Collections.IEnumerable
	{
		/// <summary>
		/// The indexer is dispatch ID 0 and is keyed by WdStoryType. That enum starts at 1, so a
		/// zero index names no story.
		/// </summary>
		Range this[[In] WdStoryType Index] { [DispId(0)][return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	[ComImport, Guid("0002094D-0000-0000-C000-000000000046"), TypeIdentifier]
    [DefaultMember("Item")]
	public interface Tables : System.Collections.IEnumerable
	{
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Range, row count and column count are required. The two trailing parameters are optional
		/// VARIANTs passed by ref, so C# callers of this COM interface may omit them.
		/// </summary>
		[DispId(200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Table Add([In][MarshalAs(UnmanagedType.Interface)] Range Range, [In] int NumRows, [In] int NumColumns, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object DefaultTableBehavior, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object AutoFitBehavior);
	}

	[ComImport, Guid("000209A5-0000-0000-C000-000000000046"), TypeIdentifier]
	[DefaultMember("Type")]
	public interface View
	{
		/// <summary>
		/// Dispatch ID 0, which matches DefaultMember("Type").
		/// </summary>
		WdViewType Type { [DispId(0)] get; [DispId(0)][param: In] set; }

		/// <summary>
		/// Takes the WdSeekView values declared below, which run from 0 to 10.
		/// </summary>
		WdSeekView SeekView { [DispId(28)] get; [DispId(28)][param: In] set; }
	}

	[Guid("6502B78D-944A-36EE-BF60-F6B45716C4ED"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdPreferredWidthType")]
	public enum WdPreferredWidthType
	{
		/// <summary>
		/// Numbering starts at 1, so default(WdPreferredWidthType), which is 0, matches no named
		/// member.
		/// </summary>
		wdPreferredWidthAuto = 1,
		wdPreferredWidthPercent = 2,
		wdPreferredWidthPoints = 3,
	}

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdAutoFitBehavior"), Guid("7A27760C-FFDD-35D3-B12A-85CBEC20AFC8")]
	public enum WdAutoFitBehavior
	{
		/// <summary>
		/// Implicitly numbered: fixed = 0, content = 1, window = 2. A default value therefore means
		/// fixed.
		/// </summary>
		wdAutoFitFixed,
		wdAutoFitContent,
		wdAutoFitWindow,
	}

	[Guid("8472D0A9-03EA-3253-8BC8-F66718CF09A6"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSeekView")]
	public enum WdSeekView
	{
		/// <summary>
		/// Value 0, so an unset or default WdSeekView is the main document.
		/// </summary>
		wdSeekMainDocument = 0,
		wdSeekPrimaryHeader = 1,
		wdSeekFirstPageHeader = 2,
		wdSeekEvenPagesHeader = 3,
		wdSeekPrimaryFooter = 4,
		wdSeekFirstPageFooter = 5,
		wdSeekEvenPagesFooter = 6,
		wdSeekFootnotes = 7,
		wdSeekEndnotes = 8,
		wdSeekCurrentPageHeader = 9,
		wdSeekCurrentPageFooter = 10,
	}

	[Guid("2DEF3465-D4C4-369B-B91E-68C9711F3A6C"), TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdCollapseDirection")]
	public enum WdCollapseDirection
	{
		/// <summary>
		/// The values run against declaration order: start = 1 and end = 0. As a result,
		/// default(WdCollapseDirection) is wdCollapseEnd, not wdCollapseStart.
		/// </summary>
		wdCollapseStart = 1,
		wdCollapseEnd = 0,
	}

	[TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSelectionType"), Guid("475FDD97-B63F-3209-8EB6-7250FE13BCDF")]
	public enum WdSelectionType
	{
		/// <summary>
		/// Implicitly numbered 0 to 8 in declaration order. Inserting or reordering members would
		/// shift the numbers Word receives.
		/// </summary>
		wdNoSelection,
		wdSelectionIP,
		wdSelectionNormal,
		wdSelectionFrame,
		wdSelectionColumn,
		wdSelectionRow,
		wdSelectionBlock,
		wdSelectionInlineShape,
		wdSelectionShape,
	}

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdLanguageID")]
    public enum WdLanguageID
    {
        /// <summary>
        /// Value 0, which is what default(WdLanguageID) yields.
        /// </summary>
        wdLanguageNone = 0,
        wdNoProofing = 1024,
        wdAfrikaans = 1078,
        wdAlbanian = 1052,
        wdAmharic = 1118,
        wdArabicAlgeria = 5121,
        wdArabicBahrain = 15361,
        wdArabicEgypt = 3073,
        wdArabicIraq = 2049,
        wdArabicJordan = 11265,
        wdArabicKuwait = 13313,
        wdArabicLebanon = 12289,
        wdArabicLibya = 4097,
        wdArabicMorocco = 6145,
        wdArabicOman = 8193,
        wdArabicQatar = 16385,
        wdArabic = 1025,
        wdArabicSyria = 10241,
        wdArabicTunisia = 7169,
        wdArabicUAE = 14337,
        wdArabicYemen = 9217,
        wdArmenian = 1067,
        wdAssamese = 1101,
        wdAzeriCyrillic = 2092,
        wdAzeriLatin = 1068,
        wdBasque = 1069,
        wdByelorussian = 1059,
        wdBengali = 1093,
        wdBulgarian = 1026,
        wdBurmese = 1109,
        wdCatalan = 1027,
        wdCherokee = 1116,
        wdChineseHongKongSAR = 3076,
        wdChineseMacaoSAR = 5124,
        wdSimplifiedChinese = 2052,
        wdChineseSingapore = 4100,
        wdTraditionalChinese = 1028,
        wdCroatian = 1050,
        wdCzech = 1029,
        wdDanish = 1030,
        wdDivehi = 1125,
        wdBelgianDutch = 2067,
        wdDutch = 1043,
        wdEdo = 1126,
        wdEnglishAUS = 3081,
        wdEnglishBelize = 10249,
        wdEnglishCanadian = 4105,
        wdEnglishCaribbean = 9225,
        wdEnglishIreland = 6153,
        wdEnglishJamaica = 8201,
        wdEnglishNewZealand = 5129,
        wdEnglishPhilippines = 13321,
        wdEnglishSouthAfrica = 7177,
        wdEnglishTrinidadTobago = 11273,
        wdEnglishUK = 2057,
        wdEnglishUS = 1033,
        wdEnglishZimbabwe = 12297,
        wdEnglishIndonesia = 14345,
        wdEstonian = 1061,
        wdFaeroese = 1080,
        wdPersian = 1065,
        wdFilipino = 1124,
        wdFinnish = 1035,
        wdFulfulde = 1127,
        wdBelgianFrench = 2060,
        wdFrenchCameroon = 11276,
        wdFrenchCanadian = 3084,
        wdFrenchCotedIvoire = 12300,
        wdFrench = 1036,
        wdFrenchLuxembourg = 5132,
        wdFrenchMali = 13324,
        wdFrenchMonaco = 6156,
        wdFrenchReunion = 8204,
        wdFrenchSenegal = 10252,
        wdFrenchMorocco = 14348,
        wdFrenchHaiti = 15372,
        wdSwissFrench = 4108,
        wdFrenchWestIndies = 7180,
        wdFrenchCongoDRC = 9228,
        wdFrisianNetherlands = 1122,
        wdGaelicIreland = 2108,
        wdGaelicScotland = 1084,
        wdGalician = 1110,
        wdGeorgian = 1079,
        wdGermanAustria = 3079,
        wdGerman = 1031,
        wdGermanLiechtenstein = 5127,
        wdGermanLuxembourg = 4103,
        wdSwissGerman = 2055,
        wdGreek = 1032,
        wdGuarani = 1140,
        wdGujarati = 1095,
        wdHausa = 1128,
        wdHawaiian = 1141,
        wdHebrew = 1037,
        wdHindi = 1081,
        wdHungarian = 1038,
        wdIbibio = 1129,
        wdIcelandic = 1039,
        wdIgbo = 1136,
        wdIndonesian = 1057,
        wdInuktitut = 1117,
        wdItalian = 1040,
        wdSwissItalian = 2064,
        wdJapanese = 1041,
        wdKannada = 1099,
        wdKanuri = 1137,
        wdKashmiri = 1120,
        wdKazakh = 1087,
        wdKhmer = 1107,
        wdKirghiz = 1088,
        wdKonkani = 1111,
        wdKorean = 1042,
        /// <summary>
        /// Shares 1088 with wdKirghiz. Enum.ToString or GetName on 1088 may return either name, so
        /// compare by value rather than by name.
        /// </summary>
        wdKyrgyz = 1088,
        wdLao = 1108,
        wdLatin = 1142,
        wdLatvian = 1062,
        wdLithuanian = 1063,
        wdMacedonianFYROM = 1071,
        wdMalaysian = 1086,
        wdMalayBruneiDarussalam = 2110,
        wdMalayalam = 1100,
        wdMaltese = 1082,
        wdManipuri = 1112,
        wdMarathi = 1102,
        wdMongolian = 1104,
        wdNepali = 1121,
        wdNorwegianBokmol = 1044,
        wdNorwegianNynorsk = 2068,
        wdOriya = 1096,
        wdOromo = 1138,
        wdPashto = 1123,
        wdPolish = 1045,
        wdPortugueseBrazil = 1046,
        wdPortuguese = 2070,
        wdPunjabi = 1094,
        wdRhaetoRomanic = 1047,
        wdRomanianMoldova = 2072,
        wdRomanian = 1048,
        wdRussianMoldova = 2073,
        wdRussian = 1049,
        wdSamiLappish = 1083,
        wdSanskrit = 1103,
        wdSerbianCyrillic = 3098,
        wdSerbianLatin = 2074,
        wdSinhalese = 1115,
        wdSindhi = 1113,
        wdSindhiPakistan = 2137,
        wdSlovak = 1051,
        wdSlovenian = 1060,
        wdSomali = 1143,
        wdSorbian = 1070,
        wdSpanishArgentina = 11274,
        wdSpanishBolivia = 16394,
        wdSpanishChile = 13322,
        wdSpanishColombia = 9226,
        wdSpanishCostaRica = 5130,
        wdSpanishDominicanRepublic = 7178,
        wdSpanishEcuador = 12298,
        wdSpanishElSalvador = 17418,
        wdSpanishGuatemala = 4106,
        wdSpanishHonduras = 18442,
        wdMexicanSpanish = 2058,
        wdSpanishNicaragua = 19466,
        wdSpanishPanama = 6154,
        wdSpanishParaguay = 15370,
        wdSpanishPeru = 10250,
        wdSpanishPuertoRico = 20490,
        wdSpanishModernSort = 3082,
        wdSpanish = 1034,
        wdSpanishUruguay = 14346,
        wdSpanishVenezuela = 8202,
        wdSesotho = 1072,
        /// <summary>
        /// Shares 1072 with wdSesotho, so naming that value has the same ambiguity as 1088.
        /// </summary>
        wdSutu = 1072,
        wdSwahili = 1089,
        wdSwedishFinland = 2077,
        wdSwedish = 1053,
        wdSyriac = 1114,
        wdTajik = 1064,
        wdTamazight = 1119,
        wdTamazightLatin = 2143,
        wdTamil = 1097,
        wdTatar = 1092,
        wdTelugu = 1098,
        wdThai = 1054,
        wdTibetan = 1105,
        wdTigrignaEthiopic = 1139,
        wdTigrignaEritrea = 2163,
        wdTsonga = 1073,
        wdTswana = 1074,
        wdTurkish = 1055,
        wdTurkmen = 1090,
        wdUkrainian = 1058,
        wdUrdu = 1056,
        wdUzbekCyrillic = 2115,
        wdUzbekLatin = 1091,
        wdVenda = 1075,
        wdVietnamese = 1066,
        wdWelsh = 1106,
        wdXhosa = 1076,
        wdYi = 1144,
        wdYiddish = 1085,
        wdYoruba = 1130,
        wdZulu = 1077
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdStoryType")]
    public enum WdStoryType
    {
        /// <summary>
        /// Seventeen members numbered 1 to 17 with no zero member. default(WdStoryType) therefore
        /// selects no story when passed to StoryRanges.
        /// </summary>
        wdMainTextStory = 1,
        wdFootnotesStory = 2,
        wdEndnotesStory = 3,
        wdCommentsStory = 4,
        wdTextFrameStory = 5,
        wdEvenPagesHeaderStory = 6,
        wdPrimaryHeaderStory = 7,
        wdEvenPagesFooterStory = 8,
        wdPrimaryFooterStory = 9,
        wdFirstPageHeaderStory = 10,
        wdFirstPageFooterStory = 11,
        wdFootnoteSeparatorStory = 12,
        wdFootnoteContinuationSeparatorStory = 13,
        wdFootnoteContinuationNoticeStory = 14,
        wdEndnoteSeparatorStory = 15,
        wdEndnoteContinuationSeparatorStory = 16,
        wdEndnoteContinuationNoticeStory = 17
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdContentControlType")]
    public enum WdContentControlType
    {
        /// <summary>
        /// Implicitly numbered 0 to 9 in declaration order, starting with rich text at 0. Adding
        /// members anywhere but the end would change the values sent to Word.
        /// </summary>
        wdContentControlRichText,
        wdContentControlText,
        wdContentControlPicture,
        wdContentControlComboBox,
        wdContentControlDropdownList,
        wdContentControlBuildingBlockGallery,
        wdContentControlDate,
        wdContentControlGroup,
        wdContentControlCheckBox,
        wdContentControlRepeatingSection
    }
}
