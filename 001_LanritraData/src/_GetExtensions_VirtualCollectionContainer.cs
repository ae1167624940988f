/*
 * Maps properties of type Collection on a container to VirtualCollection descriptors that the
 * container declares through GetVirtualCollections. A descriptor is wrapped as a WrappedCollection
 * when its property already holds a Collection. The GetCollection overloads first resolve a
 * descriptor by property expression, by id string or directly. They then read the property through
 * reflection, optionally create and assign a new Collection, and attach an access control list to
 * private ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Utils;

namespace Lanritra.Data {
	public static class VirtualCollectionContainerExtensions {
		
		public static VirtualCollection GetVirtualCollection<T>(this T @this, System.Linq.Expressions.Expression<Func<T, Collection>> func)
			where T : IVirtualCollectionContainer
		{
			// The cast throws when the lambda body is not a member access. The `as` gives null
			// when the member is a field rather than a property.
			var prop = ((System.Linq.Expressions.MemberExpression)func.Body).Member as PropertyInfo;
			if (prop == null)
				return null;
			var collection = (Collection)prop.GetValue2(@this);
			if (collection != null) {
				return new WrappedCollection(prop, collection);
			}
			return @this.GetVirtualCollections()
				.FirstOrDefault(vc =>
					vc.Property == prop
				);
		}
		
		public static VirtualCollection GetVirtualCollection(this IVirtualCollectionContainer @this, string id)
		{
			int collectionId;
			// A numeric id is treated as the database Id of an existing collection, for example
			// "42". The stored values are read with create false, so nothing is created during the
			// search.
			if (int.TryParse(id, out collectionId)) {
				foreach (var candidate in @this.GetVirtualCollections()) {
					var collection = @this.GetCollection(candidate, false);
					if (collection?.Id == collectionId) {
						return new WrappedCollection(candidate.Property, collection);
					}
				}
			}
			// Otherwise the id is matched against the descriptor ids that Create builds from
			// property names.
			var vc = @this.GetVirtualCollections()
				.FirstOrDefault(c => c.Id == id);
			if (vc == null)
				return null;
			var prop = vc.Property;
			if (prop != null) {
				var collection = (Collection)prop.GetValue2(@this);
				if (collection != null) {
					return new WrappedCollection(prop, collection);
				}
			}
			return vc;
		}
		
		public static IEnumerable<VirtualCollection> GetVirtualCollections(this IVirtualCollectionContainer @this, bool wrap)
		{
			var collections = @this.GetVirtualCollections();
			if (wrap) {
				// The Select is lazy, so the properties are read only when the result is
				// enumerated.
				collections = collections.Select(vc => {
					var prop = vc.Property;
					var collection = (Collection)prop.GetValue2(@this);
					if (collection != null) {
						return new WrappedCollection(prop, collection);
					}
					return vc;
				});
			}
			return collections;
		}
		
		public static Collection GetCollection(this IVirtualCollectionContainer @this, string collectionId, bool create = true)
		{
			var vc = @this.GetVirtualCollection(collectionId);
			return @this.GetCollection(vc, create);
		}
		
		public static Collection GetCollection<T>(this T @this, System.Linq.Expressions.Expression<Func<T, Collection>> func, bool create = true)
			where T : IVirtualCollectionContainer
		{
			var vc = @this.GetVirtualCollection(func);
			return @this.GetCollection(vc, create);
		}
		
		public static Collection GetCollection(this IVirtualCollectionContainer @this, VirtualCollection vc, bool create = true)
		{
			if (vc == null)
				return null;
	
			var prop = vc.Property;
			// The property type must be exactly Collection. Properties typed as a subclass are
			// rejected.
			if (prop.PropertyType != typeof(Collection))
					throw new Exception("invalid collection property");
	
			var collection = (Collection)prop.GetValue2(@this);
			if (create && (collection == null)) {
				// A new collection takes its type and name from the descriptor and its creator
				// from the container's primary admin. It is stored back on the property through
				// reflection.
				collection = new Collection {
					Creator = @this.GetPrimaryAdmin(),
					Type = vc.Type,
					Name = vc.Name,
				};
				prop.SetValue(@this, collection);
				
			}
			
			// This also runs when create is false. A lookup such as the numeric search above can
			// therefore attach a list to an existing private collection that lacked one.
			// Containers that are not an Entity get no list.
			if (vc.Private && collection != null && collection.Permissions == null) {
				if (@this is Entity e) {
					collection.Permissions = new AccessControlList {
						OwnerEntity = e,
					};
				}
			}
			
			return collection;
		}
	}
	
	/// <summary>
	/// Describes a collection slot on a container. The base class reports no Collection, and Exists
	/// is false until it is wrapped.
	/// </summary>
	public class VirtualCollection
	{
		public static VirtualCollection Create<T>(System.Linq.Expressions.Expression<Func<T, Collection>> func, string name, CollectionType type, bool fPrivate = false)
			where T : IVirtualCollectionContainer
		{
			var prop = ((System.Linq.Expressions.MemberExpression)func.Body).Member as PropertyInfo;
			string id = prop.Name.TrimEnd("Collection", StringComparison.CurrentCulture);
			return new VirtualCollection(prop, id, name, type, fPrivate);
		}
		
		protected VirtualCollection(PropertyInfo pi, string id, string name, CollectionType type, bool fPrivate)
		{
			this.Property = pi;
			this.Id = id;
			this.Name = name;
			this.Type = type;
			this.Private = fPrivate;
		}
		
		public PropertyInfo Property { get; protected set; }
		public string Id { get; protected set; }
		public CollectionType Type { get; protected set; }
		public string Name { get; protected set; }
		/// <summary>
		/// A name X with a type description Y gives "X Ys".
		/// </summary>
		public string Description => $"{Name} {Type.Description()}s";
		public bool Private { get; protected set; }
		
		public virtual Collection Collection => null;
		public virtual bool Exists => false;
	}
	
	public class WrappedCollection : VirtualCollection
	{
		protected readonly Collection _collection;
		
		/// <summary>
		/// The collection must not be null. Its numeric Id becomes the string Id that the numeric
		/// lookup parses, and Private is true whenever it already has Permissions.
		/// </summary>
		public WrappedCollection(PropertyInfo prop, Collection collection)
			: base(prop, collection.Id.ToString(), collection.Name, collection.Type, collection.Permissions != null)
		{
			_collection = collection;
		}
		
		public override Collection Collection => _collection;
		public override bool Exists => true;
	}
}
