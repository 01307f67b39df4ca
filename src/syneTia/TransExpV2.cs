/*
 * Copies properties from one type to a new instance of another, using a compiled expression tree
 * that is built once per TIn/TOut pair and then reused.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

namespace syneTia
{
    ///<summary>
    ///表达式树实现对象entity转换,将一个实体类的属性转换给另一个实体类.(记录缓存TIn～TOut的Compile()结果)
    ///</summary>
    ///<typeparam name="TIn">源对象</typeparam>
    ///<typeparam name="TOut">目标对象</typeparam>
    [ComVisible(false)]
    public class TransExpV2<TIn, TOut>
    {
        public static TOut Trans(TIn tIn)
        {
            return Cache(tIn);
        }

        /// <summary>
        /// The static field is initialized once per closed generic type, so the reflection and
        /// Compile cost is paid on first use. Every later Trans call just invokes the delegate.
        /// </summary>
        private static readonly System.Func<TIn, TOut> Cache = GetFunc();

        /// <summary>
        /// Builds p =&gt; new TOut { X = p.X, ... } for every writable TOut property that has a
        /// same-named TIn property, and the other properties keep their defaults. TOut needs a
        /// public parameterless constructor, and each pair of property types must be assignable, or
        /// building throws during type initialization.
        /// </summary>
        private static System.Func<TIn, TOut> GetFunc()
        {
            var parameterExpression = Expression.Parameter(typeof(TIn), "p");
            var memberBindingList = new List<MemberBinding>();

            foreach (var item in typeof(TOut).GetProperties())
            {
                if (!item.CanWrite || typeof(TIn).GetProperty(item.Name) == null)
                {
                    continue;
                }

                var property = Expression.Property(parameterExpression, typeof(TIn).GetProperty(item.Name));
                var memberBinding = Expression.Bind(item, property);
                memberBindingList.Add(memberBinding);
            }

            var memberInitExpression = Expression.MemberInit(Expression.New(typeof(TOut)), memberBindingList.ToArray());
            var lambda = Expression.Lambda<System.Func<TIn, TOut>>(memberInitExpression, parameterExpression);

            return lambda.Compile();
        }
    }
}
