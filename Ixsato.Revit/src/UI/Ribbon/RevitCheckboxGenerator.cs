/*
 * Builds an Autodesk.Windows RibbonCheckBox for a RevitCheckbox and keeps the two in step. Name,
 * Id, Description and Text are copied once in ConfigureRibbonItem and copied again from the
 * PropertyChanged handler. IsEnabled and IsChecked are instead WPF bindings whose source is the
 * checkbox object itself, so they need no handler.
 */
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace Ixsato.Revit.UI.Ribbon
{
	internal sealed class RevitCheckboxGenerator : RevitRibbonItemGenerator
	{
		#region private properties

		/// <summary>
		/// Typed views of the base members; the casts assume the base holds a RevitCheckbox and a
		/// RibbonCheckBox.
		/// </summary>
		private RevitCheckbox RevitCheckbox => (RevitCheckbox)this.RevitRibbonItem;

		private RibbonCheckBox RibbonCheckboxBase => (RibbonCheckBox)this.RibbonItemBase;
		
		#endregion

		#region internal properties

		internal override GeneratorMethodType GeneratorMethodType { get; } = GeneratorMethodType.AdWindows_Generator;

		#endregion

		#region internal methods

		internal override Autodesk.Windows.RibbonItem GenerateRibbonItemBase()
		{
			return new RibbonCheckBox();
		}

		internal override RibbonItemData GenerateRibbonItemData()
		{
			throw new NotImplementedException();
		}

		internal override void ConfigureRibbonItem()
		{
			// Subscribing here means any later change to the four copied properties reaches the
			// ribbon item.
			this.RevitCheckbox.PropertyChanged += RevitCheckbox_PropertyChanged;

			this._updateName();
			this._updateId();
			this._updateDescription();
			this._updateText();

			this.RibbonCheckboxBase.IsEnabledBinding = new Binding
			{
				Source = this.RevitCheckbox,
				Path = new PropertyPath(nameof(RevitCheckbox.IsEnabled))
			};

			this.RibbonCheckboxBase.IsCheckedBinding = new Binding
			{
				Source = this.RevitCheckbox,
				Path = new PropertyPath(nameof(RevitCheckbox.IsChecked))
			};
		}

		#endregion

		#region private methods

		private void _updateName()
		{
			this.RibbonItemBase.Name = this.RevitCheckbox.Name;
		}

		private void _updateId()
		{
			// Builds a composite id from the tab title, panel title and item id. For example, tab
			// "T", panel "P" and id "X" give "CustomCtrl_%CustomCtrl_%T%P%X".
			this.RibbonItemBase.Id = $"CustomCtrl_%CustomCtrl_%{RevitRibbonElementAttribute.TabTitle}%{RevitRibbonElementAttribute.PanelTitle}%{this.RevitCheckbox.Id}";
		}

		private void _updateDescription()
		{
			this.RibbonItemBase.Description = this.RevitCheckbox.Description;
		}

		private void _updateText()
		{
			this.RibbonItemBase.Text = this.RevitCheckbox.Text;
		}

		private void RevitCheckbox_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A null or empty property name means all properties changed, so each of the four
			// checks passes and every copied value is refreshed.
			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Name))
			{
				this._updateName();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Id))
			{
				this._updateId();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Description))
			{
				this._updateDescription();
			}

			if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(RevitCheckbox.Text))
			{
				this._updateText();
			}
		}

		#endregion
	}
}
