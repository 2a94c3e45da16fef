using System;
using System.Collections.Generic;
using Xunit;

public class TypeComparerTests
{
    public static IEnumerable<object[]> Pairs()
    {
        Type intRef = typeof(int).MakeByRefType(), intPtr = typeof(int).MakePointerType();
        return new[]
        {
            // Closed generics count as their definition, also below arrays, by-refs and pointers.
            new object[] { typeof(List<int>), typeof(List<string>), true },
            new object[] { typeof(List<int>), typeof(List<>), true },
            new object[] { typeof(List<int>), typeof(Queue<int>), false },
            new object[] { typeof(List<int>[]), typeof(List<string>[]), true },
            new object[] { typeof(List<int>).MakeByRefType(), typeof(List<string>).MakeByRefType(), true },
            new object[] { typeof(KeyValuePair<int, int>).MakePointerType(), typeof(KeyValuePair<long, long>).MakePointerType(), true },
            // Arrays must agree in rank and element type.
            new object[] { typeof(int[]), typeof(int[,]), false },
            new object[] { typeof(int[]), typeof(long[]), false },
            new object[] { typeof(int[]), typeof(int), false },
            new object[] { typeof(int), typeof(int[]), false },
            // By-ref and pointer types match only their own sort, with the same element type.
            new object[] { intRef, typeof(long).MakeByRefType(), false },
            new object[] { intRef, typeof(int), false },
            new object[] { typeof(int), intRef, false },
            new object[] { intRef, intPtr, false },
            new object[] { intPtr, typeof(long).MakePointerType(), false },
            new object[] { intPtr, typeof(int), false },
            new object[] { typeof(int), intPtr, false },
            new object[] { null, null, true },
            new object[] { typeof(int), null, false },
        };
    }

    [Theory]
    [MemberData(nameof(Pairs))]
    public void ComparesStructurally(Type first, Type second, bool same)
    {
        Assert.Equal(same, TypeComparer.IsSameType(first, second));
    }
}
