using Lanritra.Data;

namespace Tests.Data
{
    /// <summary>Objects made in memory for the rule tests; ids are set the way EF would set them.</summary>
    static class Make
    {
        public static T WithId<T>(this T o, int id)
        {
            typeof(T).GetProperty("Id").SetValue(o, id);
            return o;
        }

        public static User User(int id) => new User().WithId(id);

        public static T Entity<T>(int id, User creator) where T : Entity, new()
        {
            var e = new T().WithId(id);
            e.Creator = creator;
            return e;
        }
    }
}
