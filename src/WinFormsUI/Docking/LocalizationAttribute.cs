/*
 * Provides description and category attributes whose constructor argument is a resource key. The
 * key is turned into display text through ResourceHelper.GetString when the component model reads
 * the attribute. The description is looked up once on first read and cached, while the category
 * uses the lookup built into CategoryAttribute through GetLocalizedString.
 */
using System;
using System.ComponentModel;
using LORREVEX.Framework.WinFormsUI.Docking.Helpers;

namespace LORREVEX.Framework.WinFormsUI.Docking
{

#region LocalizedDescriptionAttribute

/// <summary>
/// Adds support for localized descriptions (Custom resource)
/// </summary>
[AttributeUsage(AttributeTargets.All)]
internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute 
{
	/// <summary>
	/// If so the base desciption has not been initilaized yet 
	/// (we need to wait until the runtime static langauge variable gets set)
	/// </summary>
	private bool m_initialized = false;

	/// <summary>
	///   DescriptionAttribute for the key, used to obtain the description for 
	///		this attribute if Description is accesed.
	/// </summary>
	/// <param name="key">Key for the descripion. E.g. ID_DESCISOINTITLE.</param>
	public LocalizedDescriptionAttribute(string key):
		base(key)
	{

	}

	/// <summary>
	/// On first read, the key stored by the base constructor is replaced in DescriptionValue by the
	/// looked-up text, or by an empty string when no resource is found. The flag is required: after
	/// that write, base.Description returns the text rather than the key, so a second lookup would
	/// use the text as a key.
	/// </summary>
	public override string Description 
	{
		get 
		{
			if (!m_initialized)
			{
				//First we need to get the resource key
				string s = base.Description;
				DescriptionValue = ResourceHelper.GetString(s);
				if (DescriptionValue == null) DescriptionValue = string.Empty;
				m_initialized = true;
			}
			return DescriptionValue;
		}
	}

}
#endregion

#region LocalizedCategoryAttribute

/// <summary>
/// Adds support for localized catogories (Custom resource)
/// </summary>
[AttributeUsage(AttributeTargets.All)]
internal sealed class LocalizedCategoryAttribute : CategoryAttribute 
{
	/// <summary>
	///		CategoryAttribute for the key, used to obtain the category for this attribute.
	/// </summary>
	/// <param name="key">Key for the category. E.g. ID_DESCISOINTITLE.</param>
	public LocalizedCategoryAttribute(string key)
		:base(key)
	{

	}

	/// <summary>
	/// CategoryAttribute calls this with the key on first access. A null result leaves the base
	/// class showing the key itself.
	/// </summary>
	protected override string GetLocalizedString(string key) 
	{
		return ResourceHelper.GetString(key);
	}

}
#endregion

}
