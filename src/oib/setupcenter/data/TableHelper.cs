/*
 * Converts contract table arrays into local Table arrays, copying ID and type and delegating
 * component location states to their helper.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class TableHelper
    {
        /// <summary>
        /// The only public entry point: null gives null, otherwise each table is converted at the
        /// same index.
        /// </summary>
        internal static Table[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.Table[] table)
        {
            if (table == null)
                return null;

            Table[] tempTable = new Table[table.Length];
            for (int i = 0; i < table.Length; i++)
            {
                tempTable[i] = get(table[i]);
            }
            return tempTable;
        }

        private static Table get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.Table table)
        {
            return new Table
            {
                componentLocationStates = ComponentLocationStateHelper.get(table.ComponentLocationStates),
                tableID = table.TableID,
                tableType = table.TableType
            };
        }

    }
}
