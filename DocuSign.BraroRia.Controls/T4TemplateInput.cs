/*
 * Declares shared constants and enums: zoom choices, cursor modes, default integer column widths,
 * and fourteen list image identifiers.
 */
namespace DocuSign.BraroRia.Controls
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Reflection;
	using System.Windows.Forms;
	using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
	using Microsoft.Practices.EnterpriseLibrary.Logging;


	/// <summary>
	/// Implicit values run 0 to 8, percentages descending before fit modes.
	/// </summary>
	public enum ZoomLevels
	{
		Zoom200,
		Zoom150,
		Zoom100,
		Zoom75,
		Zoom50,
		Zoom25,
		FullPage,
		PageWidth,
		Custom,
	}

	public enum CursorModes
	{
		Hand,
		Pointer
	}

	public struct DefaultColumnSizes
	{
		public const int Pages = 45;
		public const int Documents = 55;
		public const int LastModified = 65;
		public const int Shared = 45;
	}

	/// <summary>
	/// Values follow declaration order, so reordering shifts numbers.
	/// </summary>
	public enum ImageListImages
	{
		Envelope,
		Console,
		CustomTabs,
		Drafts,
		SentItems,
		TrashCan,
		Outbox,
		Folder,
		Contact,
		TabOverlay,
		Templates,
		Invalid,
		TemplatesServerSide,
		ContactServerSide
	}
}
