using System;
using System.Xml;
using System.Xml.XPath;

namespace Galmevan.BeeKit.IdeIntegration
{
    public class XsltExtensionFunctions
    {
        private XmlNamespaceManager nsMgr;
        
        public XsltExtensionFunctions(XmlNamespaceManager nsMgr)
        {
            this.nsMgr = nsMgr;
        }

        public XmlNamespaceManager GetNamespaceManager()
        {
            return nsMgr;
        }

        /// <summary>
        /// A condition is used to select the parts of a project used to generate a project.
        /// The condition is specified with an attribute called includeCondition that specify
        /// and XPath-expression to be evaluated relative to the element containing the attribute.
        /// An element will be included if the includeCondition does not exist, the condition is empty
        /// or if the condition evaluates to true.
        /// </summary>
        /// <param name="ni"></param>
        /// <returns></returns>
        public bool Evaluate_IncludeCondition(XPathNodeIterator ni)
        {
            // An empty or null node set counts as included, like a missing condition.
            if (ni != null && ni.Count > 0)
            {
                // Only the first node of the set is examined; any further nodes are ignored.
                ni.MoveNext();
                String cond = ni.Current.GetAttribute("includeCondition", "");
                if (cond == null || cond.Trim().Length == 0)
                {
                    return true;
                }
                XPathNavigator nav = ni.Current.CreateNavigator();
                // The expression is evaluated with the context node as its starting point, so
                // relative paths start from the element carrying the attribute.
                Object exprObj = nav.Evaluate(cond, nsMgr);
                if (exprObj is System.Boolean)
                {
                    return (System.Boolean)exprObj;
                }
                else if (exprObj is XPathNodeIterator)
                {
                    XPathNodeIterator nodes = (XPathNodeIterator)exprObj;
                    // A node-set result counts as true when it holds at least one node.
                    return nodes.Count > 0;
                }
            }
            // Results that are neither boolean nor node set, such as numbers or strings, count as
            // included.
            return true;

        }

    }
}
