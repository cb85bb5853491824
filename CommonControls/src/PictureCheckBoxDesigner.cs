/*
 * Sets up PictureCheckBox at design time: when a new instance is placed on a design surface, its
 * IsRadioButton and Name properties are reset through their property descriptors after base
 * initialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using System.ComponentModel.Design;

namespace CommonControls
{
	#region PictureCheckBoxDesigner
	public class PictureCheckBoxDesigner : ControlDesigner
	{
		#region Public Memebers
		#region Protected Members
		#region InitializeNewComponent
		public override void InitializeNewComponent(IDictionary defaultValues)
		{
			base.InitializeNewComponent(defaultValues);

			PropertyDescriptor isRadioButtonPropertyDescriptor =
				TypeDescriptor.GetProperties(Component)["IsRadioButton"];

			// Each property is looked up by name and set only if it exists with the expected type,
			// so a mismatch leaves the value from base initialization in place.
			if ((isRadioButtonPropertyDescriptor != null) &&
				(isRadioButtonPropertyDescriptor.PropertyType == typeof(Boolean))
				)
			{
				isRadioButtonPropertyDescriptor.SetValue(Component, false);
			}

			PropertyDescriptor namePropertyDescriptor =
				TypeDescriptor.GetProperties(Component)["Name"];

			if ((namePropertyDescriptor != null) &&
				(namePropertyDescriptor.PropertyType == typeof(string))
				)
			{
				namePropertyDescriptor.SetValue(Component, string.Empty);
			}
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion
}
