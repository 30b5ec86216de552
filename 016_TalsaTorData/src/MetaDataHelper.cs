/*
 * Extension methods that stamp, copy, reset and compare the identity and creation/modification
 * metadata of IMetaData objects. An unset date is marked by NullDate, and each Specified flag is
 * derived by comparing its date against it. User names come from the current Windows identity
 * unless a caller supplies one.
 */
using System;
using System.Security.Principal;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Data {

	public static class MetaDataHelper {

		/// <summary>
		/// Equal to DateTime.MinValue, the value of an unassigned DateTime.
		/// </summary>
		public static readonly DateTime NullDate = new DateTime(1, 1, 1, 0, 0, 0);

		/// <summary>
		/// Call before serializing so the Specified flags agree with the dates and blank names
		/// become null.
		/// </summary>
		public static void PreSerializeMetaData(this IMetaData metadata) {
			metadata.CreatedSpecified = metadata.Created != NullDate;
			metadata.ModifiedSpecified = metadata.Modified != NullDate;
			if (StringHelper.IsNullOrEmpty(metadata.ModifiedBy))
				metadata.ModifiedBy = null;
			if (StringHelper.IsNullOrEmpty(metadata.CreatedBy))
				metadata.CreatedBy = null;
		}

		public static T CreateMetaData<T>(this T meta)
			where T : IMetaData {
			// Only reachable when T is a reference type; the null is returned unchanged.
			if (meta == null) return meta;
			meta.IsDirty = false;
			meta.ID = Guid.NewGuid();
			meta.Created = DateTime.Now;
			meta.CreatedSpecified = true;
			// The account running the process, as reported by WindowsIdentity.
			meta.CreatedBy = WindowsIdentity.GetCurrent().Name;
			meta.Modified = NullDate;
			meta.ModifiedSpecified = false;
			meta.ModifiedBy = string.Empty;
			return meta;
		}

		public static T ModifyMetaData<T>(this T meta, DateTime? dateTime = null, string by = "")
			where T : IMetaData {
			if (meta == null) return meta;
			meta.IsDirty = true;
			// An omitted dateTime falls back to the local current time.
			meta.Modified = dateTime.GetValueOrDefault(DateTime.Now);
			meta.ModifiedSpecified = true;
			// A null or empty by falls back to the current Windows account.
			string modifiedBy = StringHelper.IsNullOrEmpty(by) ? WindowsIdentity.GetCurrent().Name : by;
			meta.ModifiedBy = modifiedBy;
			return meta;
		}

		/// <summary>
		/// With newID true the copy gets a fresh Guid instead of sharing the source's ID; IsDirty
		/// is not copied.
		/// </summary>
		public static T CopyMetaData<T>(this T item, IMetaData other, bool newID = false)
			where T : IMetaData {
			var ID = newID ? Guid.NewGuid() : other.ID;
			item.ID = ID;
			item.Name = other.Name;
			item.Source = other.Source;
			item.Version = other.Version;
			item.Description = other.Description;
			item.Created = other.Created;
			item.CreatedSpecified = item.Created != NullDate;
			item.Modified = other.Modified;
			item.ModifiedSpecified = other.Modified != NullDate;
			item.CreatedBy = other.CreatedBy;
			item.ModifiedBy = other.ModifiedBy;
			return item;
		}

		/// <summary>
		/// Returns the item to a freshly created state but keeps its ID, Name and Description.
		/// </summary>
		public static void ClearMetaData(this IMetaData item) {
			item.Created = DateTime.Now;
			item.CreatedSpecified = true;
			item.Modified = NullDate;
			item.ModifiedSpecified = false;
			item.CreatedBy = WindowsIdentity.GetCurrent().Name;
			item.ModifiedBy = string.Empty;
			item.Version = string.Empty;
			item.Source = string.Empty;
		}

		public static bool CompareIDBase(this IIDBase item, IIDBase other) {
			if (other == null) return false;
			if (item == other) return true;
			return
				item.ID == other.ID &&
				item.Name == other.Name;
		}

		public static bool CompareMetaData(this IMetaData item, IMetaData other) {
			if (other == null) return false;
			if (item == other) return true;
			// Every metadata field, the Specified flags included, must match; IsDirty is not
			// compared.
			return
				item.ID == other.ID &&
				item.Name == other.Name &&
				item.Source == other.Source &&
				item.Version == other.Version &&
				item.Description == other.Description &&
				item.CreatedBy == other.CreatedBy &&
				item.ModifiedBy == other.ModifiedBy &&
				item.Created == other.Created &&
				item.CreatedSpecified == other.CreatedSpecified &&
				item.Modified == other.Modified &&
				item.ModifiedSpecified == other.ModifiedSpecified;
		}
	}
}
