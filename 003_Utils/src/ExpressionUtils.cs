/*
 * Builds and combines LINQ expression trees without compiling them. Of splices one lambda's body
 * into another lambda's parameter. The collection helpers use Of to turn a path to a child
 * collection into an Any test on that collection. Compose rebinds parameters so that two
 * predicates over the same type can be joined with AndAlso or OrElse. Small identity helpers give
 * lambdas a static type, and NullOnException turns a failing call into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Utils
{
	public static class ExpressionUtils
	{
        #region Of
		/// <summary>
		/// Replaces one node, matched by reference, with another node and leaves the rest of the
		/// tree to the base visitor.
		/// </summary>
		private class SwapVisitor : ExpressionVisitor
		{
			private readonly Expression _from, _to;
			
			public SwapVisitor(Expression from, Expression to)
			{
				_from = from;
				_to = to;
			}

			public override Expression Visit(Expression node)
			{
				return node == _from ? _to : base.Visit(node);
			}
		}

		/// <summary>
		/// Composes expr1 after expr2: expr1's parameter is replaced by expr2's body, and the
		/// result takes expr2's parameters. For example, b =&gt; b.Length &gt; 2 of a =&gt; a.Name
		/// gives a =&gt; a.Name.Length &gt; 2. If expr1 uses its parameter twice, expr2's body
		/// appears twice in the result.
		/// </summary>
		public static Expression<Func<A, C>> Of<A, B, C>(this Expression<Func<B, C>> expr1, Expression<Func<A, B>> expr2)
		{
			var swapper = new SwapVisitor(expr1.Parameters[0], expr2.Body);
			var left = swapper.Visit(expr1.Body);

			return Expression.Lambda<Func<A, C>>(left, expr2.Parameters);
		}
		#endregion

        #region Collection.*
		public static Expression<Func<T1, bool>> Any<T1, T>(this Expression<Func<T1, IEnumerable<T>>> @this, Expression<Func<T, bool>> predicate)
		{
			// AsQueryable turns the collection path into an IQueryable path, so its output type
			// matches the input of Any(predicate). Of then yields t1 =>
			// path.AsQueryable().Any(predicate).
			return Any(predicate).Of(@this.AsQueryable());
		}

		public static Expression<Func<T1, bool>> Any<T1, T>(this Expression<Func<T1, ICollection<T>>> @this, Expression<Func<T, bool>> predicate)
		{
			return Any(predicate).Of(@this.AsQueryable());
		}

		public static Expression<Func<T1, IQueryable<T>>> AsQueryable<T1, T>(this Expression<Func<T1, IEnumerable<T>>> @this)
		{
			var fn = Expr((IEnumerable<T> e) => e.AsQueryable());
			return fn.Of(@this);
		}

		public static Expression<Func<T1, IQueryable<T>>> AsQueryable<T1, T>(this Expression<Func<T1, ICollection<T>>> @this)
		{
			var fn = Expr((ICollection<T> e) => e.AsQueryable());
			return fn.Of(@this);
		}

		public static Expression<Func<IQueryable<T>, bool>> Any<T>(Expression<Func<T, bool>> predicate)
		{
			return (seq) => seq.Any(predicate);
		}

		public static Expression<Func<IQueryable<T>, bool>> Any<T>()
		{
			return (seq) => seq.Any();
		}

		public static Expression<Func<IQueryable<T>, IQueryable<T>>> Where<T>(Expression<Func<T, bool>> predicate)
		{
			return (seq) => seq.Where(predicate);
		}

		public static Expression<Func<IQueryable<T>, IQueryable<TValue>>> Select<T, TValue>(Expression<Func<T, TValue>> filter)
		{
			return (seq) => seq.Select(filter);
		}

        #endregion
		
		#region Predicate.*
		/// <summary>
		/// Parameters are matched by position, so second's i-th parameter is rewritten to first's
		/// i-th. Both lambdas share delegate type T and therefore have the same number of
		/// parameters. The merged body uses only first's parameter objects, which the resulting
		/// lambda declares.
		/// </summary>
		public static Expression<T> Compose<T>(this Expression<T> first, Expression<T> second, Func<Expression, Expression, Expression> merge)
		{
			// build parameter map (from parameters of second to parameters of first)
			var map = first.Parameters
				.Select((f, i) => new { f, s = second.Parameters[i] })
				.ToDictionary(p => p.s, p => p.f);

			// replace parameters in the second lambda expression with parameters from the first
			var secondBody = ParameterRebinder.ReplaceParameters(map, second.Body);

			// apply composition of lambda expression bodies to parameters from the first expression 
			return Expression.Lambda<T>(merge(first.Body, secondBody), first.Parameters);
		}

		public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
		{
			return expr1.Compose(expr2, Expression.AndAlso);
		}
		public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> expr1, Expression<Func<T, bool>> expr2)
		{
			return expr1.Compose(expr2, Expression.OrElse);
		}

		public static Expression<Func<T, bool>> And<T>(Expression<Func<T, bool>> expr1, params Expression<Func<T, bool>>[] exprs)
		{
			// Folds from the left: And(a, b, c) yields (a AndAlso b) AndAlso c. With no extra
			// expressions, expr1 comes back unchanged.
			foreach (var expr in exprs) expr1 = And<T>(expr1, expr);
			return expr1;
		}
		public static Expression<Func<T, bool>> Or<T>(Expression<Func<T, bool>> expr1, params Expression<Func<T, bool>>[] exprs)
		{
			foreach (var expr in exprs) expr1 = Or<T>(expr1, expr);
			return expr1;
		}

		public static Expression<Func<T, bool>> Not<T>(this Expression<Func<T, bool>> predicate)
		{
			return Expression.Lambda<Func<T, bool>>(Expression.Not(predicate.Body), predicate.Parameters);
		}

		public class ParameterRebinder : ExpressionVisitor
		{
			private readonly Dictionary<ParameterExpression, ParameterExpression> map;

			public ParameterRebinder(Dictionary<ParameterExpression, ParameterExpression> map)
			{
				// A null map leaves every parameter as it is.
				this.map = map ?? new Dictionary<ParameterExpression, ParameterExpression>();
			}

			public static Expression ReplaceParameters(Dictionary<ParameterExpression, ParameterExpression> map, Expression exp)
			{
				return new ParameterRebinder(map).Visit(exp);
			}

			protected override Expression VisitParameter(ParameterExpression node)
			{
				ParameterExpression replacement;

				// Parameters that are not in the map, such as those of nested lambdas, pass
				// through unchanged.
				if (map.TryGetValue(node, out replacement))
				{
					node = replacement;
				}

				return base.VisitParameter(node);
			}
		}
        #endregion

        #region funcs
        /// <summary>
        /// A lambda has no type of its own, so passing it through a typed parameter lets it be
        /// stored in var or treated as an Expression, as AsQueryable does with Expr.
        /// </summary>
        public static Action<T> Action<T>(Action<T> action) => action;
        public static Action Action(Action action) => action;
        public static Func<T,A0> Func<T, A0>(Func<T, A0> func) => func;
        public static Expression<Func<T, A0>> Expr<T, A0>(Expression<Func<T, A0>> expr) => expr;
        /// <summary>
        /// The same for a lambda already typed, called as an extension: expr.Expr().
        /// </summary>
        public static TExpr Expr<TExpr>(this TExpr expr) where TExpr : LambdaExpression => expr;
		#endregion

		#region misc
		/// <summary>Return null if an error occurs.</summary>
		public static T NullOnException<T>(Func<T> func) where T : class
		{
			try
			{
				// The exception is handed to WebUtils.RaiseElmah and null is returned, so callers
				// cannot tell a failure from a call that itself returned null.
				return func();
			}
			catch (Exception e)
			{
				WebUtils.RaiseElmah(e);
				return null;
			}
		}
		#endregion
	}
}
