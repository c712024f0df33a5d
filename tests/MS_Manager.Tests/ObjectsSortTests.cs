/*
 * Sorts rows for five objects with ObjectControlItemSorter and checks the order of the displayed
 * Number. The constructor inserts groups and objects, loads both lists, and wraps each object with
 * its group, or with null when none matches.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SharpLib;
using Xunit;

namespace MS_Manager.Tests
{
    public class ObjectsSortTests : TestDatabase
    {
        List<object> _rows;

        public ObjectsSortTests() : base("1.1")
        {
            // The expected orders show that an object with a device displays as SubLabel and
            // razdel joined by a dot (100 gives 12.3, 102 gives 3.2). Object 9, which has no
            // device, displays as 9.
            Sql("INSERT INTO groups (id, name) VALUES (1, 'Альфа'), (2, 'Бета');" +
                "INSERT INTO objects (number, group_id, device_id, razdel, settings) VALUES " +
                "(100, 2, 1, 3, 'SubLabel=12'), (9, 2, 0, 0, ''), (101, 1, 1, 1, 'SubLabel=12'), " +
                "(102, 1, 1, 2, 'SubLabel=3'), (103, 1, 1, 1, 'SubLabel=3')");
            Provider.Objects.Load();
            Provider.Groups.Load();

            _rows = Provider.Objects.Items.Select(o => (object)new ObjectsControlItem(o, null,
                Provider.Groups.Items.SingleOrDefault(x => x.Id == o.GroupId))).ToList();
        }

        string Sort(string field, ListSortDirection direction)
        {
            var sorter = new ObjectControlItemSorter { Field = field, Direction = direction };
            // List.Sort sorts _rows in place, so each call starts from the order left by the
            // previous call.
            _rows.Sort(sorter.Compare);
            return string.Join(" ", _rows.Select(x => ((ObjectsControlItem)x).Number));
        }

        [Fact]
        public void DottedNumbersSortNumerically()
        {
            // The numeric order puts 3.2 and 9 before 12.1, which a text compare would not do.
            Assert.Equal("3.1 3.2 9 12.1 12.3", Sort("Number", ListSortDirection.Ascending));
            Assert.Equal("12.3 12.1 9 3.2 3.1", Sort("Number", ListSortDirection.Descending));
        }

        [Fact]
        public void TiesAreBrokenByNumber()
        {
            // Альфа holds 12.1, 3.2 and 3.1, and Бета holds 12.3 and 9. Within each group, ties
            // fall back to Number ascending.
            Assert.Equal("3.1 3.2 12.1 9 12.3", Sort("Group", ListSortDirection.Ascending));
        }

        [Fact]
        public void UnknownFieldReportsEqual()
        {
            // An unknown field compares as equal, so sorting by it would leave the rows in their
            // order.
            Assert.Equal(0, new ObjectControlItemSorter { Field = "Nope" }.Compare(_rows[0], _rows[1]));
        }
    }
}
