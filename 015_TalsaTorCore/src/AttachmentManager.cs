/*
 * Extension methods that link features, layers and maps to entries in a map's Attachments
 * collection. A link is a text field whose name starts with 'att:' and whose value is the
 * attachment's name. The entry itself is held once per map, so several items may point at the same
 * one. A feature's map is found through the controller stored by Initialize, which therefore has
 * to run before any feature or image method; layers use their own Map, and relative stored paths
 * are resolved against the map's save directory.
 */
using PrideLix.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public static class AttachmentManager
    {

        /// <summary>
        /// Shared by every feature lookup; it stays null until Initialize is called.
        /// </summary>
        private static IController s_controller = null;

        public static void Initialize(IController controller) => s_controller = controller;

        #region Feature
        /// <summary>
        /// Collects the names held in the feature's att: fields and returns the map entries with
        /// those names; Cast throws if a matching entry is not a PathType.
        /// </summary>
        public static List<PathType> GetAttachments(this IFeature feature)
        {
            if (feature == null)
                return new List<PathType>();

            // all fields that start att: are attachment fields
            // get the attachment name from the fields
            // and then find them in the map and bind

            var attachmentReferences = feature.Fields.OfType<TextField>().Where(x => x.Name.StartsWith("att:")).Select(x => x.Value.Replace("att:", ""));

            var map = s_controller.Maps.FindMap(feature);
            if (map == null)
                return new List<PathType>();

            return map.Attachments.Where(x => attachmentReferences.Contains(x.Name)).Cast<PathType>().ToList();
        }

        public static void AddAttachment(this IFeature feature, string path, string fieldName = "")
        {
            if (feature == null)
                return;

            // The attachment is named after the file, so 'C:\docs\plan.pdf' becomes an entry named
            // 'plan.pdf', linked by the field 'att:plan.pdf'.
            feature.AddAttachment(new PathType(path, Path.GetFileName(path)), fieldName);
        }

        public static void AddAttachment(this IFeature feature, IPath attachment, string fieldName = "")
        {
            var map = s_controller.Maps.FindMap(feature);
            if (map  == null)
                return;

            // The map entry is added or updated before the field is written.
            map.Attachments.AddOrUpdate(attachment);

            
            var key = StringHelper.IsNullOrEmpty(fieldName) ? attachment.Name : fieldName;

            if (feature == null)
                return;

            // Unlike the layer overload, this one always prepends the prefix, even to a fieldName
            // that already carries it.
            feature.Fields.AddField("att:" + key, attachment.Name);
        }

        public static void RemoveAttachment(this IFeature feature, IPath attachment, string fieldName = "")
        {
            var map = s_controller.Maps.FindMap(feature);
            if (map == null)
                return;

            // Removes the shared map entry, so any other item whose field names it no longer
            // resolves through GetAttachment.
            map.Attachments.Remove(attachment);

            var key = StringHelper.IsNullOrEmpty(fieldName) ? attachment.Name : fieldName;

            if (feature == null)
                return;

            feature.Fields.Remove("att:" + key);
        }

        public static IPath GetAttachment(this IFeature feature, string fieldName)
        {
            // Accepts the field name with or without the att: prefix.
            var key = fieldName.StartsWith("att:") ? fieldName : "att:" + fieldName;

            var attachmentName = feature?.Fields.Get<string>(key);
            if (StringHelper.IsNullOrEmpty(attachmentName))
                return null;

            var map = s_controller.Maps.FindMap(feature);
            if (map == null)
                return null;
            
            return map.Attachments.Find(attachmentName);
        }

        public static string GetPath(this IFeature feature, string fieldName)
        {
            var attachment = feature != null ? feature.GetAttachment(fieldName) : null;
            if (attachment == null)
                return null;

            var map = s_controller.Maps.FindMap(feature);
            if (map == null)
                return null;

            // A rooted path is returned unchanged; a relative one such as 'images\a.png' is joined
            // to the map's save directory.
            if (Path.IsPathRooted(attachment.Path))
                return attachment.Path;

            return Path.Combine(map.GetSaveDirectory(), attachment.Path);
        }
        #endregion feature related attachments

        #region Images

        public static void AddImage(this IFeature feature, string path)
        {
            if (feature == null)
                return;

            feature.AddImage(new PathType(path, Path.GetFileName(path)));
        }

        /// <summary>
        /// Images are ordinary attachments linked through the fixed field att:Image.
        /// </summary>
        public static void AddImage(this IFeature feature, IPath attachment) => feature.AddAttachment(attachment, "Image");

        public static IPath GetImageAttachment(this IFeature feature)
        {
            var map = s_controller.Maps.FindMap(feature);
            if (map == null)
                return null;

            var attachmentName = (feature != null) ? feature.Fields.Get<string>("att:Image") : null;
            if (StringHelper.IsNullOrEmpty(attachmentName))
                return null;

            return map.Attachments.Find(attachmentName);
        }

        public static Image GetAttachedImage(this IFeature feature)
        {
            var attachmentName = feature != null ? feature.Fields.Get<string>("att:Image") : null;
            if (StringHelper.IsNullOrEmpty(attachmentName))
                return null;

            var map = s_controller.Maps.FindMap(feature);
            if (map == null)
                return null;

            var attachment = map.Attachments.Find(attachmentName);
            if (attachment == null)
                return null;

            // Path.Combine returns the second argument when it is rooted, so absolute stored paths
            // still load.
            var path = Path.Combine(map.GetSaveDirectory(), attachment.Path);

            return ImageHelper.LoadImage(path);
        }

        public static void RemoveAttachedImage(this IFeature feature)
        {
            var attachmentName = feature != null ? feature.Fields.Get<string>("att:Image") : null;
            if (StringHelper.IsNullOrEmpty(attachmentName))
                return;
        }
        #endregion

        #region Layer
        /// <summary>
        /// Same lookup as the feature overload, but the map comes from the layer instead of the
        /// controller, so Initialize is not needed.
        /// </summary>
        public static List<PathType> GetAttachments(this ILayer layer)
        {
            if (layer == null)
                return new List<PathType>();

            // all fields that start att: are attachment fields
            // get the attachment name from the fields
            // and then find them in the map and bind

            var attachmentReferences = layer.Fields.OfType<TextField>().Where(x => x.Name.StartsWith("att:")).Select(x => x.Value.Replace("att:", ""));

            var map = layer.Map;
            if (map == null)
                return new List<PathType>();

            return map.Attachments.Where(x => attachmentReferences.Contains(x.Name)).Cast<PathType>().ToList();
        }

        public static void AddAttachment(this ILayer layer, string path, string fieldName = "")
        {
            if (layer == null)
                return;

            layer.AddAttachment(new PathType(path, Path.GetFileName(path)), fieldName);
        }

        public static void AddAttachment(this ILayer layer, IPath attachment, string fieldName = "")
        {
            var map = layer?.Map;
            if (map == null)
                return;

            map.Attachments.AddOrUpdate(attachment);

            var key = StringHelper.IsNullOrEmpty(fieldName) ? attachment.Name : fieldName;

            // prefix with att: if not included
            key = key.StartsWith("att:") ? key : "att:" + key;

            if (layer == null)
                return;

            layer.Fields.AddField(key, attachment.Name);
        }

        public static void RemoveAttachment(this ILayer layer, IPath attachment, string fieldName = "")
        {
            var map = layer?.Map;
            if (map == null)
                return;

            map.Attachments.Remove(attachment);

            var key = StringHelper.IsNullOrEmpty(fieldName) ? attachment.Name : fieldName;

            if (layer == null)
                return;

            layer.Fields.Remove("att:" + key);
        }

        public static IPath GetAttachment(this ILayer layer, string fieldName)
        {
            var key = fieldName.StartsWith("att:") ? fieldName : "att:" + fieldName;

            var attachmentName = layer?.Fields.Get<string>(key);
            if (StringHelper.IsNullOrEmpty(attachmentName))
                return null;

            var map = layer?.Map;

            if (map == null)
                return null;

            return map.Attachments.Find(attachmentName);
        }

        public static string GetPath(this ILayer layer, string fieldName)
        {
            var attachment = layer != null ? layer.GetAttachment(fieldName) : null;
            if (attachment == null)
                return null;

            var map = layer != null ? layer.Map : null;
            if (map == null)
                return null;

            if (Path.IsPathRooted(attachment.Path))
                return attachment.Path;

            return Path.Combine(map.GetSaveDirectory(), attachment.Path);
        }
        #endregion layer related attachments

        #region Map
        /// <summary>
        /// Unlike the other methods, this is not an extension method; it is called as
        /// AttachmentManager.GetAttachments(map).
        /// </summary>
        public static List<PathType> GetAttachments(IMap map)
        {
            if (map == null)
                return new List<PathType>();

            // all fields that start att: are attachment fields
            // get the attachment name from the fields
            // and then find them in the map and bind

            var attachmentReferences = map.Fields.OfType<TextField>().Where(x => x.Name.StartsWith("att:")).Select(x => x.Value.Replace("att:", ""));

            return map.Attachments.Where(x => attachmentReferences.Contains(x.Name)).Cast<PathType>().ToList();
        }

        public static string GetPath(this IMap map, string fieldName)
        {
            if (StringHelper.IsNullOrEmpty(fieldName))
                return null;

            // Here the argument is taken as the attachment name itself, with any att: prefix
            // removed, rather than read from a field; 'att:plan.pdf' looks up the entry
            // 'plan.pdf'.
            var key = fieldName.Replace("att:", "");
            var attachment = map.Attachments.Find(key);
            if (attachment == null)
                return null;

            if (Path.IsPathRooted(attachment.Path))
                return attachment.Path;

            return Path.Combine(map.GetSaveDirectory(), attachment.Path);
        }
        #endregion map related attachments

    }
}
