/*
 * Builds an HTML nested list from a forest of IComposite nodes by depth-first recursion, appending
 * everything to one StringBuilder. Each node's label comes from the supplied function and is
 * inserted exactly as returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PELVELIA.Portal.Entities.Interfaces;

namespace PELVELIA.Portal.Web.Helper
{
    /// <summary>
    /// Renders trees as nested ul/li lists, each node's content given by the renderer.
    /// </summary>
    public class TreeViewRenderer<T> where T : IComposite<T>
    {
        private readonly IEnumerable<T> _roots;
        private readonly Func<T, string> _renderer;

        public TreeViewRenderer(IEnumerable<T> roots, Func<T, string> renderer)
        {
            _roots = roots;
            _renderer = renderer;
        }

        public string Render()
        {
            var sb = new StringBuilder();
            RenderNodes(_roots, sb);
            return sb.ToString();
        }

        /// <summary>
        /// An empty sequence still produces &lt;ul&gt;&lt;/ul&gt;, so Render on no roots returns
        /// that string.
        /// </summary>
        private void RenderNodes(IEnumerable<T> nodes, StringBuilder sb)
        {
            sb.Append("<ul>");
            foreach (T node in nodes)
            {
                sb.Append("<li>").Append(_renderer(node));
                // Leaves get no inner list, so a root A with a child B renders as
                // <ul><li>A<ul><li>B</li></ul></li></ul>.
                if (node.Children.Any())
                    RenderNodes(node.Children, sb);
                sb.Append("</li>");
            }
            sb.Append("</ul>");
        }
    }
}
