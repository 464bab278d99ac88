using System.Linq;
using System.Windows.Forms;
using SmartGas;
using SmartGas.Objects;
using SmartGas.WinForms.UI;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The object filter (Filtrate) of the object list, set and permission screens, offline.
    /// </summary>
    public sealed class FiltrateTests
    {
        [Fact]
        public void NarrowsTheListByTextIdsPrefixesRequirementsAndGroups()
        {
            var sg = new SmartGasBase();
            using (var form = new Form())
            {
                var filter = new Filtrate();
                form.Controls.Add(filter);
                form.Show();
                filter.Initialize(sg.ObjSet.GetAllObj(), sg);
                int all = filter.FilteredObjs.Length;
                Assert.True(all > 10);
                Assert.All(filter.FilteredObjs, o => Assert.True(o.CanRead || o.CanWrite));
                var search = Find<TextBox>(filter, "txtSearch");
                System.Func<string, Obj[]> find = text =>
                {
                    search.Text = text;
                    Wait(() => false, 400);
                    return filter.FilteredObjs;
                };

                // A part of a name, any case.
                Assert.All(find("max_idle"), o => Assert.Contains("MAX_IDLE", o.Name));
                // Ids in hex separated by spaces, and a prefix with a star.
                Assert.Equal(new ushort[] { 0x21f, 0x42e }, find("21f 42e ").Select(o => o.Id).OrderBy(i => i).ToArray());
                var prefixed = find("21* ");
                Assert.NotEmpty(prefixed);
                Assert.All(prefixed, o => Assert.StartsWith("21", o.Id.ToString("x3")));
                Assert.Empty(find("no such object"));
                Assert.Equal(all, find("").Length);

                // Unticking a requirement leaves out the objects that need only it; unticking
                // every group empties the list.
                var z = Find<CheckBox>(filter, "R");
                z.Checked = false;
                Assert.True(Wait(() => filter.FilteredObjs.Length < all));
                Assert.DoesNotContain(filter.FilteredObjs, o => o.Requirement == ObjRequirement.R);
                z.Checked = true;
                var groups = Find<CheckedListBox>(filter, "checkedListBox1");
                for (int i = 0; i < groups.Items.Count; i++)
                    groups.SetItemChecked(i, false);
                Assert.True(Wait(() => filter.FilteredObjs.Length == 0));
            }
        }
    }
}
