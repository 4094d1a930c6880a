/*
 * Builds an Autodesk.Windows RibbonLabel for a RevitLabel and binds its text to the label's Text
 * property. Updates flow through the WPF binding, so no PropertyChanged handler is subscribed.
 */
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Windows;
using System.Windows.Data;

namespace Ixsato.Revit.UI.Ribbon
{
	internal sealed class RevitLabelGenerator : RevitRibbonItemGenerator
	{
		#region private properties

		/// <summary>
		/// Typed casts of the base members; they assume the item is a RevitLabel and the base
		/// ribbon item is a RibbonLabel.
		/// </summary>
		private RevitLabel RevitLabel => (RevitLabel)this.RevitRibbonItem;

		private RibbonLabel RibbonLabelBase => (RibbonLabel)this.RibbonItemBase;

		#endregion

		#region internal properties

		internal override GeneratorMethodType GeneratorMethodType { get; } = GeneratorMethodType.AdWindows_Generator;

		#endregion

		#region internal methods

		internal override Autodesk.Windows.RibbonItem GenerateRibbonItemBase()
		{
			return new RibbonLabel();
		}

		internal override RibbonItemData GenerateRibbonItemData()
		{
			throw new NotImplementedException();
		}

		internal override void ConfigureRibbonItem()
		{
			this.RibbonLabelBase.TextBinding = new Binding
			{
				Source = this.RevitLabel,
				Path = new PropertyPath(nameof(RevitLabel.Text))
			};
		}

		#endregion
	}
}
