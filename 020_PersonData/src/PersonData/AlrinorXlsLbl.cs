/*
 * Collects every value record that shares one key and answers a period-range query by summing each
 * record's result for that range.
 */
using System.Collections.Generic;

namespace PersonData {
	class AlrinorXlsLbl {
		List<AlrinorXlsVal> m_lstValData = new List<AlrinorXlsVal>();

		internal AlrinorXlsLbl(AlrinorXlsVal valData) {
			m_lstValData.Add(valData);
		}
                
		internal void AddVal(AlrinorXlsVal valData) {
			m_lstValData.Add(valData);
		}

		internal double GetVal(int perFrom, int perTo) {
			if (m_lstValData.Count == 1) { 
				return m_lstValData[0].GetVal(perFrom, perTo);
			}
			// Several records for one key are added together.
			double result = 0;
			for (int ix = 0; ix < m_lstValData.Count; ++ix) {
				result += m_lstValData[ix].GetVal(perFrom, perTo);
			}
			return result;
		}
	}
}
