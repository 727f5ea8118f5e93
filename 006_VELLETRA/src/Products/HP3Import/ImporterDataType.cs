/*
 * Enumerates importer value types, numbered from 1 with None first.
 */
using System;

namespace VELLETRA.Products.HP3Import
{
    public enum ImporterDataType
    {
        None = 1,
        String,
        Bool,
        Int,
        Double,
        DateTime
    }
}
