/*
 * Builds property-grid view models for article-XML attribute values, choosing the field kind from
 * an integer field type and attaching an icon chosen by the attribute's name. The public
 * GenerateField casts the integer and delegates to the typed overload. That overload uses the base
 * FieldGenerator helpers and passes GetImage as the icon callback.
 */
using System;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.ArticleXml;
using WPFFramework.ViewModel;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using ElementManagerControl.Properties;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
	public class ArticleXmlAttrDataTypeFieldGenerator : FieldGenerator
	{
		public BasePropertyViewModel GenerateField(string name, int type, IimosData data, string valueField = null)
		{
			// The int is cast without a range check, so a value that matches no handled member
			// reaches the default branch and throws.
			return GenerateField(name, (ARTICLE_XML_FIELD_TYPE)type, data, valueField);
		}

		private BasePropertyViewModel GenerateField(string name, ARTICLE_XML_FIELD_TYPE type, IimosData data, string valueField = null)
		{
			BasePropertyViewModel result = null;

			switch (type)
			{
				case ARTICLE_XML_FIELD_TYPE.TEXT:
					result = GenerateFieldString(name, data, valueField);
					break;
				case ARTICLE_XML_FIELD_TYPE.IMAGE:
					var fileField = GenerateFieldFileDialog(name, data, valueField);
					// Uses the standard file dialog filter format of label|patterns pairs: one
					// entry for BMP, JPG and GIF files and one for all files.
					fileField.Filter = "Image Files(*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|All files (*.*)|*.*";
					fileField.InitialDir = Settings.GetSetting("PICTUREDIR").ToString();
					fileField.MakePathRelative = true;
					result = fileField;
					break;
				case ARTICLE_XML_FIELD_TYPE.NUM:
					// NUM values get the same string field as TEXT; no numeric editor is chosen
					// here.
					result = GenerateFieldString(name, data, valueField);
					break;
				case ARTICLE_XML_FIELD_TYPE.BOOL:
					result = GenerateFieldBool(name, data, valueField);
					break;
				default:
					// Unhandled types are logged as errors before the exception is thrown, so the
					// failure also appears in the log.
					imosLogging.Log(CoderE.Imos1, SeverityE.Error, $"ArticleXmlAttrDataTypeFieldGenerator.GenerateField(): Das Feld vom Typ {type} kann nicht erstellt werden");
					throw new NotImplementedException($"ArticleXmlAttrDataTypeFieldGenerator.GenerateField(): Das Feld vom Typ {type} kann nicht erstellt werden");
			}

			// GetImage is handed over as a callback together with the data, so the icon is
			// resolved from the attribute name carried by that data.
			result?.SetImage(data, GetImage);
			return result;
		}

		/// <summary>
		/// Looks up the attribute name on an ArticleXmlItemAttr first, then on an ArticleXmlAttr.
		/// Any other data type, or a null name, yields no icon.
		/// </summary>
		private ImageSource GetImage(IimosData data)
		{
			string attrDescription = (data as ArticleXmlItemAttr)?.Attribute;
			if (attrDescription == null)
			{
				attrDescription = (data as ArticleXmlAttr)?.Attribute;
			}
			if (attrDescription == null)
			{
				return null;
			}
			// Matching is exact and case-sensitive, so "Label" does not match "label". Any name
			// not listed falls through to the null return.
			switch (attrDescription)
			{
				case "label":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_LABEL);
				case "image1":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_IMAGE1);
				case "image2":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_IMAGE2);
				case "min":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_MIN);
				case "max":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_MAX);
				case "active":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_ACTIVE);
				case "visible":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_VISIBLE);
				case "locked":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_LOCKED);
				case "setAsGlobal":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_SETASGLOBAL);
				case "info1":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_INFO1);
				case "info2":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_INFO2);
				case "checked":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_CHECKED);
				case "unchecked":
					return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_UNCHECKED);
			}
			return null;
		}
	}
}
