/*
 * Extension helpers over an Entity Framework context for reading and loading related data. They
 * temporarily switch off automatic change detection, filter sets by id lists, and batch-load
 * navigation properties for many entities with one query. Address helpers step from continent to
 * country, state and city by picking the child whose code or name is null. A merge helper adapts a
 * DbSet to a generic merge by passing it add and remove actions.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Lanritra.Models;
using Lanritra.Models.Data;
using LinqKit;
using LinqKit.Core;
using Utils;

namespace Lanritra.Data
{
  public static partial class DbContextExtensions
  {
    /// <summary>
    ///   Creates a disposable object to perform data access operations while detecting changes must be suppressed. Due to the limitations of reference counting, they are not thread safe
    /// </summary>
    /// <param name="config">Configuration object from the <see cref="DbContext" /> instance</param>
    /// <returns>Disposable object used to detect changes</returns>
    public static IDisposable DisableDetectChanges(this DbContextConfiguration config) { return new DisableDetectChangesDisposable(config); }

    /// <summary>
    /// Saves the context's current AutoDetectChangesEnabled value when constructed and puts it back
    /// on Dispose. For example, true before, false inside a using block, true again after. Nested
    /// instances restore correctly only if they are disposed in reverse order.
    /// </summary>
    private class DisableDetectChangesDisposable : IDisposable
    {
      private readonly DbContextConfiguration _config;
      private readonly bool _detectChanges;

      public DisableDetectChangesDisposable(DbContextConfiguration config, bool detectChanges = false)
      {
        _config = config;
        _detectChanges = config.AutoDetectChangesEnabled;

        // Applied after the old value is saved, so Dispose restores the setting that was in force
        // before this call.
        config.AutoDetectChangesEnabled = detectChanges;
      }

      public void Dispose() { _config.AutoDetectChangesEnabled = _detectChanges; }
    }

    /// <summary>
    ///   Shortcut for queries when a collection associated to a specific entity instance is needed
    /// </summary>
    /// <typeparam name="TEntity">Type of the entity to be queried</typeparam>
    /// <typeparam name="TElement">Type of the elements in the collection</typeparam>
    /// <param name="this">Database context object</param>
    /// <param name="entity">Instance entity object to be queried</param>
    /// <param name="navigationProperty">Lambda expreession that represents the collection in the given entity type</param>
    public static IQueryable<TElement> QueryCollection<TEntity, TElement>(this DbContext @this, TEntity entity,
      Expression<Func<TEntity, ICollection<TElement>>> navigationProperty)
      where TEntity : class
      where TElement : class
    {
      // Gives a query over the collection's rows in the database, so it can be filtered before
      // anything is loaded.
      return @this.Entry(entity).Collection(navigationProperty).Query();
    }

    public static IQueryable<Asset> QueryAssets(this Collection @this, ModelContext db)
    {
      // A null collection gives an in-memory empty query rather than one built on the database.
      if (@this == null)
        return Enumerable.Empty<Asset>().AsQueryable();

      // Cross-joins assets that are not deleted with every collection link, then keeps the pairs
      // whose link points at that asset and at this collection. An asset linked twice to the same
      // collection comes back twice.
      return db.Assets.Where(a => a.DateDeleted == null)
        .SelectMany(a => db.CollectionEntities, (a, b) => new { a, b })
        .Where(pair =>
          pair.a.Id == pair.b.Entity.Id &&
          pair.b.Collection.Id == @this.Id)
        .Select(pair => pair.a);
    }

    public static IQueryable<T> Load<T, TKey>(this DbSet<T> @this, IEnumerable<TKey> ids)
      where T : class, IEntity<TKey>
      where TKey : struct
    {
      // The Contains call on the in-memory id list becomes an IN filter in SQL.
      return @this.Where(e => ids.Contains(e.Id));
    }

    public static IQueryable<T> Load<T, TKey>(this DbSet<T> @this, IEnumerable<TKey?> nids)
      where T : class, IEntity<TKey>
      where TKey : struct
    {
      // Passes the ids through WhereNotNull to get the plain TKey sequence that the Contains
      // filter compares against.
      IEnumerable<TKey> ids = nids.WhereNotNull();
      return @this.Where(e => ids.Contains(e.Id));
    }

    public static IEnumerable<User> FetchAdmins<TEntity>(this IEnumerable<TEntity> query, ModelContext db)
      where TEntity : Entity
    {
      // Loads each entity's admin collection, flattens them, and loads each admin's user. It then
      // adds the creators, and Union removes duplicates under User's default equality.
      return query.FetchRelated(db, e => e.EntityAdmins).SelectMany(rg => rg)
        .FetchRelated(db, ea => ea.User)
        .Union(query.FetchRelated(db, e => e.Creator));
    }

    public static void FetchRelated(this IEnumerable<AddressCity> query, ModelContext db)
    {
      // The lists these calls return are not used here.
      query.FetchRelated(db, c => c.State)
        .FetchRelated(db, s => s.Country)
        .FetchRelated(db, c => c.Continent);
    }

    public static IEnumerable<TElement> FetchRelated<TEntity, TElement>(this IEnumerable<TEntity> query,
      ModelContext db,
      Expression<Func<TEntity, TElement>> navigationProperty)
      where TEntity : class, IEntity<int>
    {
      // Null items are skipped and ids are de-duplicated. With no ids left, the method returns
      // without running a query.
      List<int> rgIDs = query.WhereNotNull().SelectIds().Distinct().ToList();

      if (rgIDs.Count == 0)
        return Enumerable.Empty<TElement>();

      // One query for all ids. ToList runs it immediately, and the result order follows the
      // database, not the input.
      return db.Set<TEntity>()
        .Where(e => rgIDs.Contains(e.Id))
        .Select(navigationProperty)
        .ToList();
    }

    public static async Task FetchRelatedAsync<TEntity, TElement>(this ModelContext db, IEnumerable<TEntity> query,
      Expression<Func<TEntity, ICollection<TElement>>> navigationProperty)
      where TEntity : class, IEntity<int>
      where TElement : class
    {
      List<int> rgIDs = query.WhereNotNull().SelectIds().ToList();

      if (rgIDs.Count == 0)
        return;

      // AsExpandable lets LinqKit expand the navigation expression inside the projection. The
      // result is one row per matching id, keyed by id.
      var dict = (await db.Set<TEntity>()
        .AsExpandable()
        .Where(e => rgIDs.Contains(e.Id))
        .Select(e => new { e.Id, Entities = navigationProperty.Compile()(e) })
        .ToListAsync())
        .ToDictionary(ds => ds.Id, ds => ds.Entities);

      // Entities whose id found no row keep their current property value.
      foreach (TEntity entity in query)
      {
        ICollection<TElement> value;
        if (dict.TryGetValue(entity.Id, out value))
        {
          // Expects the lambda body to be a plain member access such as e => e.Items. The property
          // with that name is then set through reflection.
          string memberName = (navigationProperty.Body as MemberExpression).Member.Name;
          db.Entry(entity)
            .Entity
            .GetType()
            .GetProperty(memberName)
            .SetValue(entity, value);
        }
      }
    }

    public static async Task FetchRelatedAsync<TEntity, TElement>(this ModelContext db, IEnumerable<TEntity> query,
      Expression<Func<TEntity, TElement>> navigationProperty)
      where TEntity : class, IEntity<int>
      where TElement : class, IEntity<int>
    {
      List<int> rgIDs = query.WhereNotNull().SelectIds().ToList();

      if (rgIDs.Count == 0)
        return;

      // Same batch load as the collection overload above, but each row carries a single related
      // entity.
      var dict = (await db.Set<TEntity>()
        .AsExpandable()
        .Where(e => rgIDs.Contains(e.Id))
        .Select(e => new { e.Id, Entity = navigationProperty.Compile()(e) })
        .ToListAsync())
        .ToDictionary(ds => ds.Id, ds => ds.Entity);

      foreach (TEntity entity in query)
      {
        TElement value;
        if (dict.TryGetValue(entity.Id, out value))
        {
          // Relies on the lambda body being a member access, as in the collection overload.
          string memberName = (navigationProperty.Body as MemberExpression).Member.Name;
          db.Entry(entity)
            .Entity
            .GetType()
            .GetProperty(memberName)
            .SetValue(entity, value);
        }
      }
    }

    public static AddressCountry ToCountry(this AddressContinent @this)
    {
      // Returns the first country of the continent whose Code2 is null, or null if there is none.
      return @this.Countries.FirstOrDefault(country => country.Code2 == null);
    }

    public static AddressState ToState(this AddressCountry @this)
    {
      return @this.States.FirstOrDefault(state => state.Code == null);
    }

    public static AddressCity ToCity(this AddressState @this)
    {
      return @this.Cities.FirstOrDefault(city => city.Name == null);
    }

    public static IQueryable<AddressCountry> ToCountries(this IQueryable<AddressContinent> @this)
    {
      // Translated to SQL, this gives one result per continent. A continent with no matching
      // country yields null.
      return @this.Select(continent => continent.Countries.FirstOrDefault(country => country.Code2 == null));
    }

    public static IQueryable<AddressState> ToStates(this IQueryable<AddressCountry> @this)
    {
      return @this.Select(country => country.States.FirstOrDefault(state => state.Code == null));
    }

    public static IQueryable<AddressCity> ToCities(this IQueryable<AddressState> @this)
    {
      return @this.Select(state => state.Cities.FirstOrDefault(city => city.Name == null));
    }

    public static IQueryable<AddressCity> ToCities(this IQueryable<AddressContinent> @this)
    {
      // Applies the three steps in turn, picking from each level the child with a null code or
      // name.
      return @this.ToCountries().ToStates().ToCities();
    }

    public static IQueryable<T> Join<T>(this IQueryable<T> @this, IEnumerable<int> rgIds)
      where T : class, IEntity<int>
    {
      // Keeps only rows whose Id is in the list; in SQL this becomes an IN filter.
      return @this.Where(i => rgIds.Contains(i.Id));
    }

    public static IQueryable<T> Join<T>(this IQueryable<T> @this, IEnumerable<T> others)
      where T : class, IEntity<int>
    {
      // Reduces the other entities to their ids and filters by those ids.
      return @this.Join(others.SelectIds());
    }

    public static IDictionary<TKey, T> Merge<T, TNew, TKey>(this DbSet<T> rgExisting, IEnumerable<TNew> rgNew,
      Func<T, TKey> fnKeyExisting, Func<TNew, TKey> fnKeyNew,
      Func<TNew, T> fnConstruct, Action<TNew, T> fnCopy = null,
      IEqualityComparer<TKey> keyComparer = null,
      IDictionary<string, T> map = null,
      bool fRemove = false)
      where T : class
    {
      Action<T> fnRemove = null;

      // Removal of existing items is opt-in. Without fRemove the remove action stays null.
      if (fRemove)
        fnRemove = i => rgExisting.Remove(i);

      // Hands the set's Add, and Remove when enabled, to the general Merge overload.
      return rgExisting.Merge(rgNew, fnKeyExisting, fnKeyNew, fnConstruct, i => rgExisting.Add(i),
          fnCopy, keyComparer, map, fnRemove);
    }
  }

  /// <summary>
  /// Row shape with an integer KEY and an integer RANK.
  /// </summary>
  public class EntitiesSearchResult
  {
    public int KEY { get; set; }
    public int RANK { get; set; }
  }
}
