using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Windows;
using System;
using System.Windows.Input;

namespace Autodesk.Civil.IDDA.UI
{
	/// <summary>
	/// Runs the command named by the clicked ribbon or menu item's CommandParameter.
	/// </summary>
	internal class RibbonCommandHandler : ICommand
	{
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			if (parameter is RibbonItem item && item.CommandParameter is string command)
			{
				Application.DocumentManager.MdiActiveDocument?.SendStringToExecute(command + " ", true, false, true);
			}
		}
	}
}
