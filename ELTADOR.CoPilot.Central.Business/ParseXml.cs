using System;
using System.Data;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// The table form of the account.xml file.
    /// </summary>
    internal class ParseXml
    {
        /// <summary>
        /// An empty account table with the columns account.xml holds.
        /// </summary>
        public DataTable FillAccountXMLColumns()
        {
            DataTable table = new DataTable("account");
            table.Columns.Add("AcctID");
            table.Columns.Add("FirstName");
            table.Columns.Add("Email");
            table.Columns.Add("Password");
            table.Columns.Add("updates");
            return table;
        }

        /// <summary>
        /// Reads an xml file into a data set.
        /// </summary>
        public DataSet GetXmlDataSet(string path)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            return ds;
        }
    }
}
