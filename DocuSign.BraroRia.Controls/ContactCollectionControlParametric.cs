/*
 * Declares a void handler signature taking a sender and EventArgs.
 */
namespace DocuSign.BraroRia.Controls
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	public delegate void ContactChangedDelegate(object sender, EventArgs e);
}
