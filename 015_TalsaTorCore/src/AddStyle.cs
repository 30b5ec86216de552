/*
 * Parses style XML into a style group, files it into the style tree held by the controller's
 * StyleManager, and then saves the manager. The target group is either the category passed in or
 * is found by walking the dotted style name down from the root. When the target's name equals the
 * new group's name, the two are replaced or merged; otherwise the new group becomes a child of the
 * target. Each change lifts the ReadOnly flag of the group being changed and restores the earlier
 * value afterwards.
 */
using PrideLix.Utility;
using System;
using System.Linq;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class AddStyle : Command
    {
        private readonly string m_styleXML;
        private readonly string m_category;
        private readonly string m_name;
        private readonly bool m_replace;

        /// <summary>
        /// Only the XML is required; an empty name falls back to the name inside the XML, and an
        /// empty category selects the dotted-name lookup.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public AddStyle(string styleXml, string category = null, string name = null, bool replace = false)
        {
            if (StringHelper.IsNullOrEmpty(styleXml))
                throw new ArgumentNullException("styleXml");

            m_styleXML = styleXml;
            m_category = category;
            m_name = name;
            m_replace = replace;
        }

        /// <summary>
        /// Returns false and logs when the XML does not yield a StyleGroup, no name can be found,
        /// or no target group exists; Save runs only after the group has been placed.
        /// </summary>
        public override bool Execute(IController controller)
        {
            try
            {
                // convert xml to an IStyleGroup to add to the collection
                var toAdd = StyleGroup.FromXml(m_styleXML) as StyleGroup;
                if (toAdd == null)
                {
                    Trace.TraceError("AddStyle.Execute: Error, could not deserialize style XML");
                    return false;
                }

                // A name passed in overrides the group's own name before the category lookup, so
                // it also drives the dotted-name walk.
                var name = StringHelper.IsNullOrEmpty(m_name) ? toAdd.Name : m_name;
                if (StringHelper.IsNullOrEmpty(name))
                {
                    Trace.TraceError("AddStyle.Execute: new style category has no name");
                    return false;
                }
                toAdd.Name = name;

                // get and validate the correct category to add to
                var target = GetCategory(controller, toAdd);
                if (target == null)
                {
                    Trace.TraceError("AddStyle.Execute: Can't find category to add to");
                    return false;
                }

                // find if the category already exists
                if (target.Name == toAdd.Name)
                {
                    // Reached when the new group's name equals the target's name, which the dotted
                    // walk produces when every part of the name already exists.
                    if(m_replace)
                    {
                        Trace.TraceInformation("AddStyle.Execute: Replacing \"{0}\"", target.Name);
                        Replace(target, toAdd);
                    }
                    else
                    {
                        Trace.TraceInformation("AddStyle.Execute: Merging \"{0}\"", target.Name);
                        Merge(target, toAdd);
                    }
                   
                }
                else
                {
                    AddGroup(target, toAdd);
                }

                controller.StyleManager.Save(String.Empty);

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("AddStyle.Execute: Error adding style:\r\n{0}", ex);
                return false;
            }
        }

        /// <summary>
        /// Swaps addHere out of its parent for toAdd, so the new group takes the old one's place
        /// under the same parent rather than being nested inside it; the parent's ReadOnly flag is
        /// lifted only for the swap.
        /// </summary>
        private static void Replace(IStyleGroup addHere, IStyleGroup toAdd)
        {
            var parent = addHere.Parent;
            var mark = parent.ReadOnly;
            parent.ReadOnly = false;

            // remove the old category
            parent?.Remove(addHere);

            // add the new one
            addHere = parent;
            addHere.Add(toAdd);
            
            parent.ReadOnly = mark;
        }

        /// <summary>
        /// Walks the new group's children by name: unknown names are added, matching groups are
        /// merged recursively, and a matching leaf is kept unless m_replace is set.
        /// </summary>
        private void Merge(IStyleGroup addHere, IStyleGroup toAdd)
        {
            foreach (var item in toAdd.Collection)
            {
                var existing = StyleHelpers.FindByName(addHere, item.Name);

                // if we didn't find the item, just add it
                if(existing == null)
                {
                    AddGroup(addHere, item);
                    continue;
                }
                
                if(item is IStyleGroup subGroup)
                {
                    if (m_replace)
                        Replace(addHere, subGroup);
                    else if (existing is IStyleGroup ex)
                        Merge(ex, subGroup);
                    else
                    {
                        // problem, we found is a leaf, where it should be a group
                    }
                }
                else
                {
                    if (m_replace)
                    {
                        var old = StyleHelpers.FindByName(addHere, item.Name);

                        // The new leaf is added only if removing the old one succeeded, so a
                        // failed removal never leaves two entries with the same name.
                        var mark = addHere.ReadOnly;
                        addHere.ReadOnly = false;

                        // replace the old with the new
                        if (addHere.Remove(old))
                            addHere.Add(item);

                        addHere.ReadOnly = mark;
                    }
                }
            }
        }

        private static void AddGroup(IStyleGroup addHere, IStyle item)
        {
            var mark = addHere.ReadOnly;
            addHere.ReadOnly = false;

            addHere.Add(item);
            
            addHere.ReadOnly = mark;
        }

        /// <summary>
        /// Walks the dotted name from the root as far as existing groups go. For 'Roads.Major.Red',
        /// where Roads and Major exist, the target is Major and the name becomes 'Red'. If all
        /// parts exist, the name is set to the target's name, which makes Execute merge or replace.
        /// If no part exists, the target is the root and the name stays whole.
        /// </summary>
        private IStyleGroup GetCategory(IController controller, IStyleGroup toAdd)
        {
            IStyleGroup target;

            if(StringHelper.IsNullOrEmpty(m_category))
            {
                var parts = toAdd.Name.Split('.');
                if(parts.Length < 1)
                {
                    Trace.TraceError("AddStyle.Execute: Category name inconclusive");
                    return null;
                }

                var trimmed = String.Empty;
                target = controller.StyleManager.Root;

                // iterate down the parts of the name to find the last group that exists
                foreach(var part in parts)
                {
                    var category = target.Collection.FirstOrDefault(c => c.Name == part) as IStyleGroup;
                    if(category == null)
                    {
                        break;
                    }

                    target = category;

                    trimmed = StringHelper.IsNullOrEmpty(trimmed) ? part : trimmed + "." + part;
                }

                if (trimmed == toAdd.Name)
                    toAdd.Name = target.Name;
                else if(!StringHelper.IsNullOrEmpty(trimmed))
                    toAdd.Name = toAdd.Name.Replace(trimmed + ".", "");
            }
            else
            {
                // With an explicit category, the name is left unchanged and the group is looked up
                // by that category string.
                target = controller.StyleManager.FindGroup(m_category);
                if(target == null)
                {
                    Trace.TraceError("AddStyle.Execute: Error, could not find category \"{0}\"", m_category);
                    return null;
                }
            }

            return target;
        }
    }
}
