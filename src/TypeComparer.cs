/*
 * Tests whether two types match while ignoring generic type arguments. By-ref, pointer and array
 * types are compared by unwrapping them to their element types, so List<int>[] and List<string>[]
 * count as the same.
 */
using System;
using System.Windows.Forms;

internal static class TypeComparer
{
    public static bool IsSameType(Type first, Type second)
    {
        // This also covers the case where both are null.
        if (first == second)
        {
            return true;
        }

        if ((first == null) || (second == null))
        {
            return false;
        }

        if (first.IsByRef)
        {
            if (!second.IsByRef)
            {
                return false;
            }

            return TypeComparer.IsSameType(first.GetElementType(), second.GetElementType());
        }

        if (second.IsByRef)
        {
            return false;
        }

        if (first.IsPointer)
        {
            if (!second.IsPointer)
            {
                return false;
            }

            return TypeComparer.IsSameType(first.GetElementType(), second.GetElementType());
        }

        if (second.IsPointer)
        {
            return false;
        }

        if (first.IsArray)
        {
            if (!second.IsArray)
            {
                return false;
            }

            // Rank must match as well. int[] against int[,] is false, while int[] against int[]
            // recurses to int and int.
            if (first.GetArrayRank() != second.GetArrayRank())
            {
                return false;
            }

            return TypeComparer.IsSameType(first.GetElementType(), second.GetElementType());
        }

        if (second.IsArray)
        {
            return false;
        }

        // A closed generic is reduced to its definition. Dictionary<int,string> and
        // Dictionary<string,string> therefore both become Dictionary<,> and compare equal.
        if (first.IsGenericType && !first.IsGenericTypeDefinition)
        {
            first = first.GetGenericTypeDefinition();
        }

        if (second.IsGenericType && !second.IsGenericTypeDefinition)
        {
            second = second.GetGenericTypeDefinition();
        }

        if (first == second)
        {
            return true;
        }

        return false;
    }
}
