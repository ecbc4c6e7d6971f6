/*
 * Defines a DataSet with four tables, for the job, the scanner, the groups and the welds, whose
 * columns are created in code. Row classes add properties that each read and write one column by
 * name with a cast. The constructor builds each table and adds it to Tables, keeping a reference
 * for typed access. Group rows point at their job through jobid, and weld rows point at their
 * group through groupid, linked only by equal Guid values.
 */
using System;
using System.Data;

namespace WeldingJobStore
{
    /// <summary>
    /// Typed dataset of one welding job: the job row, an optional scanner row, the groups and their
    /// welds. JobStore saves it as XML with its schema and reads it back with that schema.
    /// </summary>
    public class WeldingJobDataSet : DataSet
    {
        /// <summary>
        /// Each property is set once in the constructor to the same instance placed in Tables, so
        /// the typed view and Tables always agree.
        /// </summary>
        public JobTableDataTable JobTable { get; private set; }
        public ScannerTableDataTable ScannerTable { get; private set; }
        public GroupsTableDataTable GroupsTable { get; private set; }
        public WeldsTableDataTable WeldsTable { get; private set; }

        public WeldingJobDataSet()
        {
            DataSetName = "WeldingJobDataSet";
            Tables.Add(JobTable = new JobTableDataTable());
            Tables.Add(ScannerTable = new ScannerTableDataTable());
            Tables.Add(GroupsTable = new GroupsTableDataTable());
            Tables.Add(WeldsTable = new WeldsTableDataTable());
        }

        /// <summary>
        /// Reads the arguments as name and type pairs, so ("jobid", typeof(Guid), "jobname",
        /// typeof(string)) adds two columns. An odd count makes the last type index run past the
        /// end and throw. A name that is not a string, or a type that is not a Type, throws on the
        /// cast. A repeated name throws from Columns.Add.
        /// </summary>
        private static void AddColumns(DataTable table, params object[] namesAndTypes)
        {
            for (int i = 0; i < namesAndTypes.Length; i += 2)
                table.Columns.Add((string)namesAndTypes[i], (Type)namesAndTypes[i + 1]);
        }

        public class JobTableDataTable : DataTable
        {
            public JobTableDataTable() : base("JobTable")
            {
                AddColumns(this, "jobid", typeof(Guid), "jobname", typeof(string), "jobnote", typeof(string),
                    "jobunit", typeof(string), "jobnumberofgroups", typeof(int), "jobnumberofwelds", typeof(int),
                    "robottrajectory", typeof(byte[]));
            }
            /// <summary>
            /// Count and the indexer give typed access to the rows. The cast holds because
            /// NewRowFromBuilder makes every row of this table a JobTableRow.
            /// </summary>
            public int Count { get { return Rows.Count; } }
            public JobTableRow this[int index] { get { return (JobTableRow)Rows[index]; } }
            public JobTableRow NewJobTableRow() { return (JobTableRow)NewRow(); }
            /// <summary>
            /// CreateInstance lets Clone and Copy return this subclass. GetRowType and
            /// NewRowFromBuilder make rows from NewRow and rows read from XML come out as
            /// JobTableRow.
            /// </summary>
            protected override DataTable CreateInstance() { return new JobTableDataTable(); }
            protected override Type GetRowType() { return typeof(JobTableRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new JobTableRow(builder); }
        }

        public class JobTableRow : DataRow
        {
            internal JobTableRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Each getter casts the stored value, so a cell that was never set holds DBNull and
            /// throws InvalidCastException. Set every column before reading it, including jobnote
            /// and robottrajectory.
            /// </summary>
            public Guid jobid { get { return (Guid)this["jobid"]; } set { this["jobid"] = value; } }
            public string jobname { get { return (string)this["jobname"]; } set { this["jobname"] = value; } }
            public string jobnote { get { return (string)this["jobnote"]; } set { this["jobnote"] = value; } }
            public string jobunit { get { return (string)this["jobunit"]; } set { this["jobunit"] = value; } }
            public int jobnumberofgroups { get { return (int)this["jobnumberofgroups"]; } set { this["jobnumberofgroups"] = value; } }
            public int jobnumberofwelds { get { return (int)this["jobnumberofwelds"]; } set { this["jobnumberofwelds"] = value; } }
            public byte[] robottrajectory { get { return (byte[])this["robottrajectory"]; } set { this["robottrajectory"] = value; } }
        }

        /// <summary>
        /// There is no typed row class or GetRowType override, so its rows are plain DataRow
        /// reached by column name, such as row["fovwidth"]. NewScannerTableRow does not add the row
        /// to the table.
        /// </summary>
        public class ScannerTableDataTable : DataTable
        {
            public ScannerTableDataTable() : base("ScannerTable")
            {
                AddColumns(this, "scannerid", typeof(Guid), "fovtype", typeof(int), "fovwidth", typeof(double));
            }
            public DataRow NewScannerTableRow() { return NewRow(); }
            protected override DataTable CreateInstance() { return new ScannerTableDataTable(); }
        }

        public class GroupsTableDataTable : DataTable
        {
            public GroupsTableDataTable() : base("GroupsTable")
            {
                AddColumns(this, "groupid", typeof(Guid), "jobid", typeof(Guid), "groupname", typeof(string),
                    "grouptype", typeof(string), "groupdata", typeof(byte[]));
                // Groups are listed in the order they were added.
                DataColumn index = Columns.Add("groupindex", typeof(int));
                // With the default seed 0 and step 1, the first three groups added get groupindex
                // 0, 1 and 2. The typed row has no property for this column, so read it as
                // row["groupindex"].
                index.AutoIncrement = true;
            }
            public GroupsTableRow NewGroupsTableRow() { return (GroupsTableRow)NewRow(); }
            /// <summary>
            /// Rows.Add throws when the row already belongs to this table or to another one, so
            /// create the row with NewGroupsTableRow first.
            /// </summary>
            public void AddGroupsTableRow(GroupsTableRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new GroupsTableDataTable(); }
            protected override Type GetRowType() { return typeof(GroupsTableRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GroupsTableRow(builder); }
        }

        public class GroupsTableRow : DataRow
        {
            internal GroupsTableRow(DataRowBuilder builder) : base(builder) { }
            public Guid groupid { get { return (Guid)this["groupid"]; } set { this["groupid"] = value; } }
            public Guid jobid { get { return (Guid)this["jobid"]; } set { this["jobid"] = value; } }
            public string groupname { get { return (string)this["groupname"]; } set { this["groupname"] = value; } }
            public string grouptype { get { return (string)this["grouptype"]; } set { this["grouptype"] = value; } }
            public byte[] groupdata { get { return (byte[])this["groupdata"]; } set { this["groupdata"] = value; } }
        }

        public class WeldsTableDataTable : DataTable
        {
            public WeldsTableDataTable() : base("WeldsTable")
            {
                // groupid holds the owning group's groupid. Welds have no index column, so their
                // order is the order of Rows.
                AddColumns(this, "weldid", typeof(Guid), "groupid", typeof(Guid), "weldname", typeof(string),
                    "weldtype", typeof(string), "weldobject", typeof(byte[]));
            }
            public WeldsTableRow NewWeldsTableRow() { return (WeldsTableRow)NewRow(); }
            public void AddWeldsTableRow(WeldsTableRow row) { Rows.Add(row); }
            protected override DataTable CreateInstance() { return new WeldsTableDataTable(); }
            protected override Type GetRowType() { return typeof(WeldsTableRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WeldsTableRow(builder); }
        }

        public class WeldsTableRow : DataRow
        {
            internal WeldsTableRow(DataRowBuilder builder) : base(builder) { }
            public Guid weldid { get { return (Guid)this["weldid"]; } set { this["weldid"] = value; } }
            public Guid groupid { get { return (Guid)this["groupid"]; } set { this["groupid"] = value; } }
            public string weldname { get { return (string)this["weldname"]; } set { this["weldname"] = value; } }
            public string weldtype { get { return (string)this["weldtype"]; } set { this["weldtype"] = value; } }
            public byte[] weldobject { get { return (byte[])this["weldobject"]; } set { this["weldobject"] = value; } }
        }
    }
}
