using System;
using System.Linq.Expressions;

namespace EvmeLix
{
    public interface ISpecification<T>
    {
        bool IsSatisfiedBy(T item);
    }

    /// <summary>
    /// A specification given by a predicate expression.
    /// </summary>
    public class ExpressionSpecification<T> : ISpecification<T>
    {
        readonly Func<T, bool> predicate;

        public ExpressionSpecification(Expression<Func<T, bool>> expression)
        {
            predicate = expression.Compile();
        }

        public bool IsSatisfiedBy(T item)
        {
            return predicate(item);
        }
    }
}
