using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using System;
using System.Xml.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace TalsaTor.Data.FeatureModel
{
	/// <summary>
	/// Provides a strongly-typed collection of IFeature objects.
	/// </summary>
	[Serializable]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
	public class FeatureCollection : List<Feature>
	{
	
		#region Constructors
		
		/// <summary>
		/// Creates a new FeatureCollection instance.
		/// </summary>
		public FeatureCollection(){
			
		}
		
		/// <summary>
		/// Creats a new FeatureCollection instance with the specified initial size.
		/// </summary>
		/// <param name="count">The number of items the collection can contain without resizing.</param>
		public FeatureCollection(int count) : base(count){
			
		}
		
		/// <summary>
		/// Creates a new FeatureCollection instance containing the specified list of Features.
		/// </summary>
		/// <param name="features"></param>
		public FeatureCollection(IEnumerable<Feature> features) : base(features){
			
		}

		/// <summary>
		/// Creates a new FeatureCollection from a list of IFeature objects. Every item must be a TalsaTor.Data.FeatureModel.Feature.
		/// </summary>
		/// <param name="features"></param>
		public FeatureCollection(IEnumerable<IFeature> features) : base(features.Cast<Feature>()){
			
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// Gets the Spatial Reference System of the Features in this collection. This value is only valid if all Features in the collection use the same SRS. This property 
		/// will return the SRS of the first Feature in the collection, or null if the collection is empty.
		/// </summary>
		[ReadOnly(true)]
		public string SRS {
			get 
			{
				// Only the first item is read, so a mixed collection reports whichever SRS happens
				// to come first.
				return this.FirstOrDefault()?.SRS;
			}
		}

		/// <summary>
		/// Gets the Spatial Extents of the Features in this collection. This value is only valid if all Features in the collection use the same SRS.
		/// </summary>
		[XmlIgnore]
		[ReadOnly(true)]
		public Extents Extents {
			get 
			{
				// The extents of every item are merged without any SRS conversion, so the result
				// means something only when all items share one SRS.
				return this.Select(x => x.Extents).UnionAll();
			}
		}
		#endregion
		
		#region Methods

		/// <summary>
		/// Determines if a given feature is already stored in this collection.
		/// </summary>
		/// <param name="feature">The feature to look for in the collection.</param>
		/// <param name="recursion">If this collection also contains <see cref="IFeatureContainer">IFeatureContainers</see>, 
		/// the recursion parameter will also search all those child features.</param>
		/// <returns></returns>
		public bool Contains(IFeature feature, bool recursion)
		{
			if (feature == null)
				return false;

			// The cast yields null for an IFeature that is not a Feature, so such items are only
			// found through the container search below.
			if (this.Contains(feature as Feature)) return true;

			if (recursion == false)
				return false;

			// Only items that also implement IFeatureContainer are searched, and each is passed
			// the same recursion flag so nesting is followed to any depth.
			return this.OfType<IFeatureContainer>().Any(c => c.Contains(feature, recursion));
		}

		/// <summary>
		/// Searches throughout this collection (and its sub-feature collections, if applicable) to return a list of features that meet the specified search criteria.
		/// </summary>
		/// <param name="query">A predicate to query or modify sub-features as they are encountered.</param>
		/// <returns>A list of features that match the search criteria.</returns>
		public List<IFeature> Search(Predicate<IFeature> query) {
			// Direct matches come first in the result, followed by matches from nested containers;
			// a container that itself matches the query is returned as well as searched.
			var results = this.Where(x => query(x)).Cast<IFeature>().ToList();
			// Containers are searched even if they matched above, so a feature reachable both
			// directly and through a group can appear more than once.
			results.AddRange(this.OfType<IFeatureContainer>().Search(query));
			return results;
		}
		#endregion
	}
}
