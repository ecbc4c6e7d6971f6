/*
 * A JobStore is driven through its public calls: a job is created, groups and welds are added
 * through helpers that assert the ref success flag, and the job is saved to a temporary file and
 * loaded into a new store. Other cases cover duplicate names returning the existing id, group data
 * looked up by name, moving a weld onto one in another group, figure counts with special
 * characters in the names, and a failed load leaving the job in memory unchanged.
 */
using System;
using System.IO;
using System.Linq;
using WeldingJobStore;
using Xunit;

namespace JalvaTor.Tests
{
    public class JobStoreTests
    {
        private static Guid AddGroup(JobStore store, string name)
        {
            bool ok = false;
            // Success comes back through ok, not the returned Guid: on a duplicate name the call
            // still returns an id, that of the existing group.
            Guid id = store.AddNewGroup(name, "Standard", null, ref ok);
            Assert.True(ok);
            return id;
        }

        private static Guid AddWeld(JobStore store, Guid group, string name, string type = "CircleShape", byte[] data = null)
        {
            bool ok = false;
            // A null data argument becomes the bytes 1 and 2, so welds made here always carry an
            // object; storing a null object needs a direct AddNewWeld call.
            Guid id = store.AddNewWeld(name, group, type, data ?? new byte[] { 1, 2 }, ref ok);
            Assert.True(ok);
            return id;
        }

        [Fact]
        public void SavedJobLoadsBackIntoANewStore()
        {
            var store = new JobStore();
            store.CreateNewJob("Bracket");
            store.SetJobNote("two parts");
            store.SetJobUnit("millimeters");
            store.SetRobotTrajectory(new byte[] { 9, 8, 7 });
            // Part B is added before Part A, so the order read back after loading is insertion
            // order, not alphabetical.
            Guid a = AddGroup(store, "Part B");
            Guid b = AddGroup(store, "Part A");
            AddWeld(store, a, "C1", "CircleShape", new byte[] { 5 });
            AddWeld(store, a, "L1", "LineShape", new byte[] { 6, 6 });
            AddWeld(store, b, "P1", "PointShape", new byte[] { 7 });
            // GetTempFileName creates an empty file, and the finally block deletes it whether or
            // not the asserts pass.
            string path = Path.GetTempFileName();
            try
            {
                Assert.True(store.SerializeWeldingJobStore(path));
                var loaded = new JobStore();
                Assert.True(loaded.DeserializeWeldingJobStore(path));
                Assert.Equal("Bracket", loaded.GetJobName());
                Assert.Equal("two parts", loaded.GetJobNote());
                Assert.Equal("millimeters", loaded.GetJobUnit());
                Assert.Equal(new byte[] { 9, 8, 7 }, loaded.GetRobotTrajectory());
                Assert.Equal(new[] { "Part B", "Part A" }, loaded.GetGroupNames(loaded.GetJobId()));
                Guid la = loaded.GetGroupId("Part B");
                Assert.Equal(new[] { "C1", "L1" }, loaded.GetWeldNames(la));
                // Index 1 is L1, because welds in a group come back in the order they were added,
                // C1 then L1.
                Guid l1 = loaded.GetWeldIdsInGroup(la)[1];
                Assert.Equal("LineShape", loaded.GetWeldType(l1));
                Assert.Equal(new byte[] { 6, 6 }, loaded.GetWeldObject(l1));
                int groups = 0, welds = 0;
                // GetNumbers returns both counts through ref: here 2 groups and 3 welds over the
                // two groups.
                loaded.GetNumbers(ref groups, ref welds);
                Assert.Equal(2, groups);
                Assert.Equal(3, welds);
                Assert.Equal(3, loaded.GetJobNumberOfWelds());
                // a group added after loading still comes last
                AddGroup(loaded, "Part C");
                Assert.Equal("Part C", loaded.GetGroupNames(loaded.GetJobId()).Last());
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void DuplicateNamesAreRefusedWithTheExistingId()
        {
            var store = new JobStore();
            store.CreateNewJob("Job");
            Guid g = AddGroup(store, "Part");
            // ok starts as true, so the False assert below proves the duplicate call cleared it.
            bool ok = true;
            Assert.Equal(g, store.AddNewGroup("Part", "Standard", null, ref ok));
            Assert.False(ok);
            Guid w = AddWeld(store, g, "W1");
            ok = true;
            // The duplicate weld is refused before its null data matters, and the first weld's id
            // is returned.
            Assert.Equal(w, store.AddNewWeld("W1", g, "CircleShape", null, ref ok));
            Assert.False(ok);
            Assert.Equal(1, store.GetGroupsCount());
        }

        [Fact]
        public void GroupDataIsFoundByNameAndUnsetFieldsReadBackEmpty()
        {
            var store = new JobStore();
            store.CreateNewJob("Job");
            bool ok = false;
            store.AddNewGroup("Part", "Standard", new byte[] { 3, 4 }, ref ok);
            Guid bare = AddGroup(store, "Bare");
            Assert.Equal(new byte[] { 3, 4 }, store.GetGroupData("Part"));
            // A group added without data reads back null, while an empty weld type reads back as
            // an empty string.
            Assert.Null(store.GetGroupData("Bare"));
            Guid w = store.AddNewWeld("W", bare, "", null, ref ok);
            Assert.True(ok);
            Assert.Equal("", store.GetWeldType(w));
            Assert.Null(store.GetWeldObject(w));
        }

        [Fact]
        public void ReArrangeOntoAWeldOfAnotherGroupMovesItThere()
        {
            var store = new JobStore();
            store.CreateNewJob("Job");
            Guid g1 = AddGroup(store, "G1");
            Guid g2 = AddGroup(store, "G2");
            Guid a = AddWeld(store, g1, "A");
            AddWeld(store, g1, "B");
            AddWeld(store, g2, "C");
            Guid d = AddWeld(store, g2, "D");
            store.ReArrangeWelds(a, d);
            // Moving A leaves B as the only weld in G1.
            Assert.Equal(new[] { "B" }, store.GetWeldNames(g1));
            // D's row index (3) is taken before A is removed, so A lands after D
            Assert.Equal(new[] { "C", "D", "A" }, store.GetWeldNames(g2));
        }

        [Fact]
        public void WeldFigureCountMatchesSpecialCharactersLiterally()
        {
            var store = new JobStore();
            store.CreateNewJob("Job");
            Guid g = AddGroup(store, "G");
            // Each special name is paired with one that its prefix would also match if %, [ ], *
            // or an apostrophe were taken as pattern syntax, so a count of 1 shows the prefix is
            // matched as plain text.
            foreach (var name in new[] { "50%a", "50b", "[x]1", "x1", "a*1", "ab1", "O'B1", "OB1" })
                AddWeld(store, g, name);
            Assert.Equal(1, store.GetWeldFigureCount(g, "50%"));
            Assert.Equal(1, store.GetWeldFigureCount(g, "[x]"));
            Assert.Equal(1, store.GetWeldFigureCount(g, "a*"));
            Assert.Equal(1, store.GetWeldFigureCount(g, "O'B"));
        }

        [Fact]
        public void LoadingAFileThatIsNotAJobKeepsTheJobInMemory()
        {
            var store = new JobStore();
            store.CreateNewJob("Kept");
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "this is not a job");
                // A file that is not a job makes the load throw instead of returning false, and
                // the job loaded before it keeps its name.
                Assert.ThrowsAny<Exception>(() => store.DeserializeWeldingJobStore(path));
                Assert.Equal("Kept", store.GetJobName());
            }
            finally { File.Delete(path); }
        }
    }
}
