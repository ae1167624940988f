/*
 * Builds Film predicates from smaller expressions with the ExpressionUtils helpers and checks the
 * compiled result against a three-film list. Of, And, Or, Any and Not combine expressions, and
 * only the final predicate is compiled to filter the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class ExpressionUtilsTests
    {
        private class Film
        {
            public string Title;
            public int Year;
            public ICollection<string> Tags;
        }

        private static readonly List<Film> _rgFilms = new List<Film>
        {
            new Film { Title = "Alpha", Year = 1999, Tags = new List<string> { "short" } },
            new Film { Title = "Beta", Year = 2005, Tags = new List<string>() },
            new Film { Title = "Gamma Ray", Year = 2012, Tags = new List<string> { "feature", "sci-fi" } },
        };

        [Fact]
        public void ComposedPredicatesFilterAList()
        {
            Expression<Func<string, bool>> isLong = s => s.Length > 4;
            // Of puts the Title selector into isLong, which gives f => f.Title.Length > 4.
            var titleIsLong = isLong.Of(ExpressionUtils.Expr((Film f) => f.Title)).Expr();
            var recent = ExpressionUtils.Expr((Film f) => f.Year > 2000);
            var tagged = ExpressionUtils.Expr((Film f) => f.Tags).Any(t => t == "short");

            // Traced: Alpha's title has 5 letters but the year is 1999, so the And fails, yet its
            // "short" tag passes the Or. Beta is from 2005, but 'Beta' has only 4 letters. Gamma
            // Ray passes both parts of the And.
            Func<Film, bool> fn = ExpressionUtils.And(titleIsLong, recent).Or(tagged).Compile();
            Assert.Equal(new[] { "Alpha", "Gamma Ray" }, _rgFilms.Where(fn).Select(f => f.Title));
            // Not flips the title test; only Beta's 4-letter title is no longer than 4.
            Assert.Equal(new[] { "Beta" }, _rgFilms.Where(titleIsLong.Not().Compile()).Select(f => f.Title));
        }
    }
}
