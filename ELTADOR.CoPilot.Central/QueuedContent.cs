/*
 * Wraps a ContentData as a queued item whose action defaults to UpdateContent until Action is set.
 * Name, ProductId and Size read straight from the wrapped object.
 */
using System;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central
{
	internal class QueuedContent : IQueuedProcess
	{
		private QueueAction _action = QueueAction.UpdateContent;
		public ContentData Content;
		public QueuedContent(ContentData cd)
		{
			Content = cd;
		}

		#region IQueuedProcess Members

		public QueueAction Action
		{
			get
			{
				return _action;
			}
			set
			{
				_action = value;
			}
		}

		/// <summary>
		/// Throws if constructed with null ContentData, since every member dereferences Content.
		/// </summary>
		public string Name
		{
			get
			{
				return Content.Name;
			}
		}

		public string ProductId
		{
			get
			{
				return Content.ProductId;
			}
			// Writes through to the wrapped ContentData, so every holder of that object sees the
			// new id.
			set
			{
				Content.ProductId = value;
			}
		}

		public long Size
		{
			get
			{
				return Content.Size;
			}
		}

		#endregion
	}
}
