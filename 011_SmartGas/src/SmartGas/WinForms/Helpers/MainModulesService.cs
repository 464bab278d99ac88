using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SmartGas.WinForms.Helpers
{
    /// <summary>
    /// Builds the navigation tree from the [SmartGasMainModule] classes of the program: one node a
    /// module, modules of one group under a group node, ordered by position; service modules only
    /// in service mode. Each module node's Tag is a Tuple of its type and attribute.
    /// </summary>
    public class MainModulesService
    {
        readonly TreeView tree;

        public MainModulesService(TreeView treeView)
        {
            tree = treeView;
        }

        public Type[] GetTypes()
        {
            return Assembly.GetExecutingAssembly().GetTypes()
                .Where(t => t.GetCustomAttributes(typeof(SmartGasMainModuleAttribute), true).Length > 0).ToArray();
        }

        public TreeNode[] InitTabControl(Type[] types, bool serviceMode)
        {
            var images = new ImageList();
            var modules = types.Select(t => Tuple.Create(t, (SmartGasMainModuleAttribute)t.GetCustomAttributes(typeof(SmartGasMainModuleAttribute), true)[0]))
                .Where(m => serviceMode || !m.Item2.Service).OrderBy(m => m.Item2.Position).ToList();
            var nodes = new List<TreeNode>();
            var groups = new Dictionary<string, TreeNode>();
            foreach (var m in modules)
            {
                var node = new TreeNode(m.Item2.Name) { Tag = m, ToolTipText = m.Item2.Description };
                SetImage(images, node, m.Item2.ImageKey);
                if (string.IsNullOrEmpty(m.Item2.Group))
                {
                    nodes.Add(node);
                    continue;
                }
                TreeNode group;
                if (!groups.TryGetValue(m.Item2.Group, out group))
                {
                    group = new TreeNode(m.Item2.Group);
                    SetImage(images, group, m.Item2.GroupImage ?? m.Item2.ImageKey);
                    groups.Add(m.Item2.Group, group);
                    nodes.Add(group);
                }
                group.Nodes.Add(node);
            }
            tree.ImageList = images;
            tree.ShowNodeToolTips = true;
            return nodes.ToArray();
        }

        static void SetImage(ImageList images, TreeNode node, string key)
        {
            if (string.IsNullOrEmpty(key))
                return;
            if (!images.Images.ContainsKey(key))
            {
                var img = Properties.Resources.ResourceManager.GetObject(key) as System.Drawing.Image;
                if (img == null)
                    return;
                images.Images.Add(key, img);
            }
            node.ImageKey = node.SelectedImageKey = key;
        }
    }
}
