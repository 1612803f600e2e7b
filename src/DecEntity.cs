using System;
using System.Data;

namespace Renlera.DEC.Common
{
	/// <summary>
	/// 报关单数据: the declaration's message status, head, items and containers.
	/// </summary>
	public class DecEntity
	{
		public DataTable decMessStatus;
		public DataTable decHead;
		public DataTable decList;
		public DataTable decContainer;
	}
}
