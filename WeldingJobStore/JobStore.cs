/*
 * Keeps one welding job in a typed DataSet: a single job row at JobTable[0], one scanner-settings
 * row, named groups and named welds that point to a group through groupid. Callers usually start
 * with CreateNewJob or DeserializeWeldingJobStore, because most job accessors and AddNewGroup read
 * JobTable[0] and need that row to exist. Groups and welds are found with DataTable.Select filter
 * strings built from ids and from names escaped by the private helpers. Every change is followed
 * by AcceptChanges, so no edits are left pending. SerializeWeldingJobStore refreshes the stored
 * group and weld counts before writing the whole DataSet to XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace WeldingJobStore
{
    public class JobStore
    {
        /// <summary>
        /// Replaced as a whole by CreateNewJob (when a job exists) and by
        /// DeserializeWeldingJobStore, so references taken earlier from GetDataSet may point to a
        /// discarded set.
        /// </summary>
        private WeldingJobDataSet _jobStore;

        public JobStore()
        {
            _jobStore = new WeldingJobDataSet();
        }

        public WeldingJobDataSet GetDataSet
        {
            get { return _jobStore; }
        }

        /// <summary>
        /// Writes the group and weld counts into the job row, then writes a copy of the DataSet
        /// with its schema to path. A missing job row makes UpdateNumbers throw, and the exception
        /// reaches the caller. On success it returns true; on failure it throws rather than
        /// returning false.
        /// </summary>
        public bool SerializeWeldingJobStore( string path )
        {
            try
            {
                UpdateNumbers();
                _jobStore.Copy().WriteXml(path, System.Data.XmlWriteMode.WriteSchema );
                return true;
            }
            catch ( Exception er )
            {
                throw er;
            }
        }

        /// <summary>
        /// Reads into a separate set and swaps it in only after ReadXml succeeds, so a failed read
        /// leaves the current job as it was.
        /// </summary>
        public bool DeserializeWeldingJobStore(string path)
        {
            try
            {
                 WeldingJobDataSet temp = new WeldingJobDataSet();
                 temp.ReadXml(path, System.Data.XmlReadMode.ReadSchema );
                 _jobStore = temp;            
                return true;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        /// <summary>
        /// If a job row already exists, the whole DataSet is replaced, which discards all groups,
        /// welds and scanner settings along with it. The new row gets a fresh id, empty note and
        /// unit, and zero counts. Returns false on any exception.
        /// </summary>
        public bool CreateNewJob( string jobname )
        {
            if ( _jobStore.JobTable.Rows.Count > 0 )
                _jobStore = new WeldingJobDataSet();
            
            try
            {
                System.Data.DataRow row = _jobStore.JobTable.NewJobTableRow();
                row[ "jobid" ] = Guid.NewGuid();
                row[ "jobname" ] = jobname;
                row["jobnote"] = "";
                row["jobunit"] = "";
                row["jobnumberofgroups"] = 0;
                row["jobnumberofwelds"] = 0;

                _jobStore.JobTable.Rows.Add(row);
                _jobStore.JobTable.AcceptChanges();

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Requires a job row; with none, the JobTable[0] index throws.
        /// </summary>
        public string GetJobName()
        {
            if ( !string.IsNullOrEmpty ( _jobStore.JobTable[0].jobname ))
                return _jobStore.JobTable[0].jobname ;
            else return string.Empty;
        }
        /// <summary>
        /// A null or empty name is refused with false and leaves the stored name unchanged.
        /// </summary>
        public bool SetJobName( string name )
        {
            if ( !string.IsNullOrEmpty ( name ))
            {
                _jobStore.JobTable[0].jobname = name ;
                _jobStore.JobTable.AcceptChanges();
                return true;
            }
            else return false;

        }
        /// <summary>
        /// Returns an empty string when there is no job row or the note is DBNull.
        /// </summary>
        public string GetJobNote()
        {
            if (_jobStore.JobTable.Count > 0)
                if (!Convert.IsDBNull(_jobStore.JobTable[0]["jobnote"]))
                    return _jobStore.JobTable[0].jobnote;
            return string.Empty;
        }
        /// <summary>
        /// Requires a job row. A null note is stored as given.
        /// </summary>
        public bool SetJobNote(string note)
        {
            _jobStore.JobTable[0]["jobnote"] = note;
            _jobStore.JobTable.AcceptChanges();
            return true;
        }
        /// <summary>
        /// Returns null when there is no job row or no trajectory has been stored.
        /// </summary>
        public byte[] GetRobotTrajectory()
        {
            if (_jobStore.JobTable.Count > 0)
                if (!Convert.IsDBNull(_jobStore.JobTable[0]["robottrajectory"]))
                    return _jobStore.JobTable[0].robottrajectory;
            return null;
        }
        public bool SetRobotTrajectory(byte[] trajectory)
        {
            _jobStore.JobTable[0]["robottrajectory"] = trajectory;
            _jobStore.JobTable.AcceptChanges();
            return true;
        }
        /// <summary>
        /// Returns an empty string when there is no job row or the unit is DBNull.
        /// </summary>
        public string GetJobUnit()
        {
            if (_jobStore.JobTable.Count > 0)
                if (!Convert.IsDBNull(_jobStore.JobTable[0]["jobunit"]))
                    return _jobStore.JobTable[0].jobunit;
            return string.Empty;
        }
        public bool SetJobUnit(string unit)
        {
            _jobStore.JobTable[0]["jobunit"] = unit;
            _jobStore.JobTable.AcceptChanges();
            return true;
        }
        /// <summary>
        /// Returns -1 for a missing row or a DBNull value, so that case stays distinct from a real
        /// count of 0.
        /// </summary>
        public int GetJobNumberOfGroups()
        {
            if (_jobStore.JobTable.Count > 0)
                if (!Convert.IsDBNull(_jobStore.JobTable[0]["jobnumberofgroups"]))
                    return _jobStore.JobTable[0].jobnumberofgroups;
            return -1;
        }
        /// <summary>
        /// Also called by UpdateNumbers just before serializing, which overwrites any value set
        /// here with the counted one.
        /// </summary>
        public bool SetJobNumberOfGroups(int n)
        {
            _jobStore.JobTable[0]["jobnumberofgroups"] = n;
            _jobStore.JobTable.AcceptChanges();
            return true;
        }
        /// <summary>
        /// Returns -1 for a missing row or a DBNull value, as GetJobNumberOfGroups does.
        /// </summary>
        public int GetJobNumberOfWelds()
        {
            if (_jobStore.JobTable.Count > 0)
                if (!Convert.IsDBNull(_jobStore.JobTable[0]["jobnumberofwelds"]))
                    return _jobStore.JobTable[0].jobnumberofwelds;
            return -1;
        }
        public bool SetJobNumberOfWelds(int n)
        {
            _jobStore.JobTable[0]["jobnumberofwelds"] = n;
            _jobStore.JobTable.AcceptChanges();
            return true;
        }
        /// <summary>
        /// Requires a job row; with none, the JobTable[0] index throws.
        /// </summary>
        public Guid GetJobId()
        {
            if (_jobStore.JobTable[0].jobid != Guid.Empty)
                return _jobStore.JobTable[0].jobid;
            else return Guid.Empty;
        }

        /// <summary>
        /// Inserts the scanner row on the first call and overwrites fovtype and fovwidth on later
        /// calls. The scannerid assigned on the first call is kept after that. Returns false on any
        /// exception.
        /// </summary>
        public bool SetScannerDefaults( int fovType, double fovWidth )
        {
            try
            {
                System.Data.DataRow row;
                if (_jobStore.ScannerTable.Rows.Count == 0)
                {
                    row = _jobStore.ScannerTable.NewScannerTableRow();
                    row["scannerid"] = Guid.NewGuid();
                    row["fovtype"] = fovType;
                    row["fovwidth"] = fovWidth;
                    _jobStore.ScannerTable.Rows.Add(row);
                }
                else
                {
                    row = _jobStore.ScannerTable.Rows[0];
                    row["fovtype"] = fovType;
                    row["fovwidth"] = fovWidth;
                }
                _jobStore.ScannerTable.AcceptChanges();
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Add a new groups with no welds. 
        /// </summary>
        /// <returns> id of new group</returns>
        public Guid AddNewGroup(string groupname, string grouptype, byte[] groupdata, ref bool success )
        {
            // Group names are unique within the store. A duplicate returns the existing group's id
            // with success false, while any other failure returns Guid.Empty with success false,
            // so callers can tell the two apart. EscapeFilterValue doubles quotes, so the name
            // O'Neil becomes the filter groupname='O''Neil'.
            System.Data.DataRow[] finded = _jobStore.GroupsTable.Select("groupname='" + EscapeFilterValue(groupname) + "'");
            if (finded != null)
            {
                if (finded.Length > 0)
                {
                    success = false;
                    return (Guid) finded[0]["groupid"];
                }
            }
            try
            {
                WeldingJobDataSet.GroupsTableRow row = _jobStore.GroupsTable.NewGroupsTableRow();

               
                    Guid id = Guid.NewGuid();
                    row.groupid = id;
                    // Throws when there is no job row; the catch then turns that into Guid.Empty
                    // with success false.
                    row.jobid = _jobStore.JobTable[0].jobid;
                    row.groupname = groupname;
                    row.grouptype = grouptype;
                    // A null groupdata leaves the column DBNull, and GetGroupData then returns
                    // null for this group.
                    if (groupdata != null) row.groupdata = groupdata;
                    _jobStore.GroupsTable.AddGroupsTableRow(row);
                    _jobStore.GroupsTable.AcceptChanges();
                    success = true;
                    return id;

                

            }
            catch
            {
                success = false;
                return Guid.Empty;
            }

        }
        /// <summary>
        /// Removes the first group with this id outright. Rows in WeldsTable that carry the group's
        /// id are not touched here, and GetNumbers no longer counts them afterwards.
        /// </summary>
        public void DeleteGroup(Guid groupid)
        {
            System.Data.DataRow[] rows = 
                this._jobStore.GroupsTable.Select("groupid='" + groupid + "'");
            if (rows.Length > 0)
            {
                System.Data.DataRow row = rows[0];
                _jobStore.GroupsTable.Rows.Remove(row);
                _jobStore.GroupsTable.AcceptChanges();
            }
        }
        /// <summary>
        /// Select() with no filter returns every current row, so this is the number of groups.
        /// </summary>
        public int GetGroupsCount()
        {
            return this._jobStore.GroupsTable.Select().Length;
        }
        public List<string> GetGroupNames(Guid jobid)
        {
            List<string> list = new List<string>();
            // Names come back sorted by groupindex, while GetGroupsIds returns rows in table
            // order, so the two lists need not match by position.
            System.Data.DataRow[] selectedRows =   this._jobStore.GroupsTable.Select().OrderBy(p=>p["groupindex"]).ToArray();
            if (selectedRows.Length > 0)
            {
                foreach (System.Data.DataRow row in selectedRows)
                {
                    list.Add((string)(row["groupname"]));
                }
            }
         
            return list;
        }
        /// <summary>
        /// Ids come back in the GroupsTable's row order.
        /// </summary>
        public List<Guid> GetGroupsIds(Guid jobid)
        {
            List<Guid> list = new List<Guid>();
               
                System.Data.DataRow[] rows = (_jobStore.GroupsTable.Select());
                if (rows.Length > 0)
                {
                    foreach (System.Data.DataRow row in rows)
                    {
                        list.Add((Guid)(row["groupid"]));
                    }
                }
                return list;
          
        }
        /// <summary>
        /// Returns an empty string when no group has this id.
        /// </summary>
        public string GetGroupName(Guid guid)
        {
            System.Data.DataRow[] rows = _jobStore.GroupsTable.Select("groupid='" + guid.ToString() + "'");
            if (rows.Length != 0)
                return (string)rows[0]["groupname"];
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns true even when no group matches. Unlike AddNewGroup, it does not check for
        /// duplicate names, so a rename can make GetGroupId and GetGroupData find a different group
        /// first. Returns false only on an exception.
        /// </summary>
        public bool SetGroupName(Guid groupid, string groupname)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.GroupsTable.Select("groupid='" + groupid.ToString() + "'");
                if (rows.Length > 0)
                {
                    rows[0]["groupname"] = groupname;
                    _jobStore.GroupsTable.AcceptChanges();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the first match, or Guid.Empty when the name is unknown.
        /// </summary>
        public Guid GetGroupId(string groupname)
        {
            System.Data.DataRow[] rows = _jobStore.GroupsTable.Select("groupname='" + EscapeFilterValue(groupname) + "'");
            if (rows.Length != 0)
                return (Guid)rows[0]["groupid"];
            else
                return Guid.Empty;
        }
        /// <summary>
        /// The as cast turns a DBNull column into null, so a null result covers both an unknown
        /// name and a group with no data.
        /// </summary>
        public byte[] GetGroupData(string groupname)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.GroupsTable.Select("groupname='" + EscapeFilterValue(groupname) + "'");
                if (rows.Length > 0)
                    return rows[0]["groupdata"] as byte[];
            }
            catch ( Exception er )
            {
                throw er;
            }
            return null;
        }

        /// <summary>
        /// Returns true only if the group exists. Other exceptions are rethrown to the caller.
        /// </summary>
        public bool SetGroupData(Guid groupid, byte[] groupdata)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.GroupsTable.Select("groupid='" + groupid.ToString() + "'");
                if (rows.Length > 0)
                {
                    rows[0]["groupdata"] = groupdata;
                    _jobStore.GroupsTable.AcceptChanges();
                    return true;
                }
            }
            catch ( Exception er)
            {
                throw er;
            }
            return false;
        }

        /// <summary>
        /// Reports whether a group with this id exists; the only write it makes is AcceptChanges on
        /// the GroupsTable.
        /// </summary>
        public bool SetGroupLocation(Guid groupid)
        {
            System.Data.DataRow[] rows = _jobStore.GroupsTable.Select("groupid='" + groupid.ToString() + "'");
            if (rows.Length > 0)
            {
                _jobStore.GroupsTable.AcceptChanges();
                return true;
            }
            else
                return false;

        }
        /// <summary>
        /// Weld names are unique only within one group, so the same name can appear in different
        /// groups. A duplicate returns the existing id with success false, and a failure returns
        /// Guid.Empty with success false. The groupid is not checked against GroupsTable.
        /// </summary>
        public Guid AddNewWeld(string weldname, Guid groupid, string weldtype, byte[] weldobject, ref bool success )
        {
            System.Data.DataRow[] finded = _jobStore.WeldsTable.Select("groupid='" + groupid + "' and weldname='" + EscapeFilterValue(weldname) + "'");
            if (finded != null)
            {
                if (finded.Length > 0)
                {
                    success = false;
                    return (Guid) finded[0]["weldid"];
                }
            }
            try
            {
                WeldingJobDataSet.WeldsTableRow row = _jobStore.WeldsTable.NewWeldsTableRow();

                
                    Guid id = Guid.NewGuid();
                    row.weldid = id;
                    row.groupid = groupid;
                    row.weldname = weldname;

                    // A null weldobject or an empty weldtype leaves the column DBNull. GetWeldType
                    // then returns an empty string and GetWeldObject null.
                    if (weldobject != null)
                    {
                        row.weldobject = weldobject;

                    }
                    if (!string.IsNullOrEmpty(weldtype))
                    {
                        row.weldtype = weldtype;
                    }
                    _jobStore.WeldsTable.AddWeldsTableRow(row);
                    _jobStore.WeldsTable.AcceptChanges();
                    success = true;
                    return id;
                

            }
            catch
            {
                success = false;
                return Guid.Empty ;
                
            }

        }

        /// <summary>
        /// Names come back in WeldsTable row order, which ReArrangeWelds changes.
        /// </summary>
        public List<string> GetWeldNames( Guid groupid )
        {
            List<string> list = new List<string>();
            System.Data.DataRow[] rows =
                _jobStore.WeldsTable.Select("groupid='" + groupid + "'");
            if (rows.Length > 0)
            {
                foreach (System.Data.DataRow row in rows)
                {
                    list.Add((string)(row["weldname"]));
                }
            }
            return list;
        }

        /// <summary>
        /// Returns true even when no weld matches. It does not check for duplicate names within the
        /// group. Returns false only on an exception.
        /// </summary>
        public bool SetWeldName(Guid weldid, string weldname)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.WeldsTable.Select("weldid='" + weldid.ToString() + "'");
                if (rows.Length > 0)
                {
                    rows[0]["weldname"] = weldname;
                    _jobStore.WeldsTable.AcceptChanges();
                }
                return true;
            }
            catch
            {
                return false;
            }
        
        }
        /// <summary>
        /// Removes the first weld with this id outright; an unknown id does nothing.
        /// </summary>
        public void DeleteWeld(Guid weldid)
        {
            System.Data.DataRow[] rows =
                _jobStore.WeldsTable.Select("weldid='" + weldid + "'");
            if (rows.Length > 0)
            {
                System.Data.DataRow row = rows[0];
                _jobStore.WeldsTable.Rows.Remove(row);
                _jobStore.WeldsTable.AcceptChanges();
            }
        }
        /// <summary>
        /// Counts the group's welds whose names start with weldTag. EscapeLikeValue brackets
        /// wildcard characters so they match literally; for example, the tag W[1 becomes the
        /// pattern W[[]1% and matches W[1a but not W1a. The sort order passed in has no effect on
        /// the count.
        /// </summary>
        public int GetWeldFigureCount(Guid groupid, string weldTag)
        {
            System.Data.DataRow[] rows = _jobStore.WeldsTable.Select(
                "groupid='" + groupid + "' and weldname like '" + EscapeLikeValue(weldTag) + "%'", "weldname ASC", System.Data.DataViewRowState.CurrentRows);
            if (rows != null)
                return rows.Length;
            return 0;
        }
        /// <summary>
        /// Ids come back in WeldsTable row order.
        /// </summary>
        public List<Guid> GetWeldIdsInGroup( Guid groupid )
        {
            List<Guid> weldidlist = new List<Guid>();
            System.Data.DataRow[] rows =
                this._jobStore.WeldsTable.Select("groupid='" + groupid + "'");
            if (rows.Length > 0)
            {
                foreach (System.Data.DataRow row in rows)
                {
                    weldidlist.Add((Guid)(row["weldid"]));
                }
            }
            return weldidlist;
        }


        /// <summary>
        /// Returns an empty string when no weld has this id.
        /// </summary>
        public string GetWeldNameById( Guid weldid )
        {
            System.Data.DataRow[] rows =
                        this._jobStore.WeldsTable.Select("weldid='" + weldid + "'");
            if (rows.Length > 0)
                return rows[0]["weldname"].ToString();
            return string.Empty;

        }
        /// <summary>
        /// Moves the source weld to the destination's row position and puts it in the destination's
        /// group, keeping its weldid and other values. The destination index is taken before the
        /// removal, so with rows A,B,C: moving A onto C gives B,C,A, since the removal shifts C
        /// down and A lands after it, while moving C onto A gives C,A,B. Nothing happens unless
        /// both ids exist.
        /// </summary>
        public void ReArrangeWelds(Guid sourceweldid, Guid destweldid)
        {
            System.Data.DataRow[] sourceweld =
                    _jobStore.WeldsTable.Select("weldid='" + sourceweldid + "'");
            System.Data.DataRow[] destweld =
                    _jobStore.WeldsTable.Select("weldid='" + destweldid + "'");

            if (sourceweld.Length > 0 && destweld.Length > 0)
            {
                int destRowIndex = _jobStore.WeldsTable.Rows.IndexOf(destweld[0]);
                // The values are copied before Remove so they can be put into the new row, which
                // is inserted at the destination index.
                object[] copyarray = sourceweld[0].ItemArray;

                _jobStore.WeldsTable.Rows.Remove(sourceweld[0]);
                System.Data.DataRow myrow = _jobStore.WeldsTable.NewRow();
                myrow.ItemArray = copyarray;
                myrow["groupid"] = destweld[0]["groupid"];
                _jobStore.WeldsTable.Rows.InsertAt(myrow, destRowIndex);
                _jobStore.WeldsTable.AcceptChanges();

            }
        }
        /// <summary>
        /// Returns the id of the last weld row in the whole table, across all groups, or Guid.Empty
        /// when there are no welds. After ReArrangeWelds, the last row may not be the most recently
        /// added weld.
        /// </summary>
        public Guid GetLastRow()
        {
            int index = _jobStore.WeldsTable.Rows.Count;
            Guid guid ;
            if (_jobStore.WeldsTable.Rows.Count == 0)
            {
                guid = Guid.Empty;
            }
            else
            {
                guid = (Guid)_jobStore.WeldsTable.Rows[index - 1]["weldid"];
            }
            return guid;

        }
        /// <summary>
        /// Returns an empty string for a weld whose type was never set, and "Unknown" when no weld
        /// has this id.
        /// </summary>
        public string GetWeldType(Guid weldid)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.WeldsTable.Select("weldid='" + weldid + "'");
                if (rows.Length > 0)
                    return Convert.IsDBNull(rows[0]["weldtype"]) ? string.Empty : (string)rows[0]["weldtype"];
            }
            catch ( Exception er)
            {
                throw er;
            }
            return "Unknown";
        }
        /// <summary>
        /// Returns false when no weld has this id.
        /// </summary>
        public bool SetWeldType(Guid weldid, string weldtype)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.WeldsTable.Select("weldid='" + weldid.ToString() + "'");
                if (rows.Length > 0)
                {
                    rows[0]["weldtype"] = weldtype;
                    _jobStore.WeldsTable.AcceptChanges();
                    return true;
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return false;
        }
        /// <summary>
        /// A null result covers both an unknown id and a weld stored without an object, because the
        /// as cast maps DBNull to null.
        /// </summary>
        public byte[] GetWeldObject(Guid weldid)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.WeldsTable.Select("weldid='" + weldid + "'");
                if (rows.Length > 0)
                    return rows[0]["weldobject"] as byte[];
            }
            catch (Exception er)
            {
                throw er;
               
            }
            return null;
        }
        /// <summary>
        /// Returns false when no weld has this id.
        /// </summary>
        public bool SetWeldObject(Guid weldid, byte[] weldobject)
        {
            try
            {
                System.Data.DataRow[] rows = _jobStore.WeldsTable.Select("weldid='" + weldid + "'");
                if (rows.Length > 0)
                {
                    rows[0]["weldobject"] = weldobject;
                    _jobStore.WeldsTable.AcceptChanges();
                    return true;
                }
            }
            catch (Exception er)
            {
                throw er;
                
            }
            return false;

        }

        /// <summary>
        /// Called by SerializeWeldingJobStore so the saved counts match the groups and welds, and
        /// like the setters it calls it needs a job row.
        /// </summary>
        private void UpdateNumbers()
        {
            int groups = 0;
            int welds = 0;
            this.GetNumbers(ref groups, ref welds);
            this.SetJobNumberOfGroups(groups);
            this.SetJobNumberOfWelds(welds);
        }

        /// <summary>
        /// Counts groups, then adds up each group's welds found by groupid, so welds whose group
        /// row is gone are not counted. For example, two groups holding 3 and 1 welds give 2 groups
        /// and 4 welds.
        /// </summary>
        public void GetNumbers(ref int numberOfGroups, ref int numberOfWelds)
        {
            int numofwelds = 0;
            List<Guid> groups = this.GetGroupsIds(this.GetJobId());
            groups.ForEach(
                g =>
                {
                    numofwelds += this.GetWeldNames(g).Count();

                });
            numberOfGroups = groups.Count();
            numberOfWelds = numofwelds;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted literal in a Select filter. A
        /// null input returns null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps the *, %, [ and ] characters in brackets so LIKE matches them literally, and
        /// doubles single quotes as EscapeFilterValue does.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            if (value == null)
                return null;
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
   }
}
