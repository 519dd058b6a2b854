/*
 * Contribution percentages per insurance component; both validity dates are private and nothing in
 * the struct sets them.
 */
using System;

namespace SYVAFEN.PARWYLICZEN
{
	public struct sIU_StopaProcSkl
	{
		DateTime DATA_WAZN_OD;

		DateTime DATA_WAZN_DO;

		public decimal EM_PROC_SKL;

		public decimal RE_PROC_SKL;

		public decimal CH_PROC_SKL;

		public decimal WY_PROC_SKL;

		public decimal ZD_PROC_SKL;

		public decimal FP_PROC_SKL;

		public decimal ZD_LIN_PROC_SKL;
	}
}
