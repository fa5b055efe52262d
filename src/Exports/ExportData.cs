/*
 * Holds one exported cell as a pair of plain strings, a column name and its value, with no checks
 * on either.
 */
namespace wsdlIT.Exports
{
    public class ExportData
    {
        private string columnName;

        public string ColumnName
        {
            set { columnName = value; }
            get { return columnName; }
        }

        private string datavalue;
        public string DataValue
        {
            set { datavalue = value; }
            get { return datavalue; }
        }
    }
}
