// Stand-in for the async read extension of SQLite-Net Extensions (the forked version this project
// used): loads the [ManyToOne] and [OneToMany] properties of rows read with sqlite-net.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SQLiteNetExtensionsAsync.Extensions
{
    public static class ReadOperations
    {
        /// <summary>
        /// Sets the relationship properties of each item from the database, one level deep: a
        /// [ManyToOne] property gets the row its foreign key names, a [OneToMany] collection gets
        /// the rows whose foreign key names the item.
        /// </summary>
        public static async Task SetChildrenAsync<T>(this SQLiteAsyncConnection connection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
            {
                var type = item.GetType();

                foreach (var property in type.GetProperties())
                {
                    if (property.IsDefined(typeof(ManyToOneAttribute), true))
                    {
                        await SetParentAsync(connection, item, property);
                    }
                    else if (property.IsDefined(typeof(OneToManyAttribute), true))
                    {
                        await SetCollectionAsync(connection, item, property);
                    }
                }
            }
        }

        private static async Task SetParentAsync(SQLiteAsyncConnection connection, object item, PropertyInfo property)
        {
            var foreignKey = FindForeignKey(item.GetType(), property.PropertyType);
            var key = foreignKey?.GetValue(item);

            var parent = key == null ? null : await connection.FindAsync(key, await connection.GetMappingAsync(property.PropertyType));
            property.SetValue(item, parent);
        }

        private static async Task SetCollectionAsync(SQLiteAsyncConnection connection, object item, PropertyInfo property)
        {
            var childType = property.PropertyType.GetGenericArguments().Single();

            var childMapping = await connection.GetMappingAsync(childType);
            var foreignKey = FindForeignKey(childType, item.GetType());
            var parentKey = (await connection.GetMappingAsync(item.GetType())).PK.GetValue(item);

            var children = await connection.QueryAsync(childMapping,
                "SELECT * FROM [" + childMapping.TableName + "] WHERE [" + childMapping.FindColumnWithPropertyName(foreignKey.Name).Name + "] = ?",
                parentKey);

            property.SetValue(item, ToCollection(property.PropertyType, childType, children));
        }

        /// <summary>
        /// The property of type that holds a foreign key to rows of foreignType.
        /// </summary>
        private static PropertyInfo FindForeignKey(Type type, Type foreignType)
        {
            return type.GetProperties().FirstOrDefault(p =>
                p.GetCustomAttribute<ForeignKeyAttribute>(true)?.ForeignType is Type t
                && (t.IsAssignableFrom(foreignType) || foreignType.IsAssignableFrom(t)));
        }

        private static object ToCollection(Type collectionType, Type childType, List<object> children)
        {
            var list = (IList)Activator.CreateInstance(collectionType.IsInterface
                ? typeof(List<>).MakeGenericType(childType)
                : collectionType);

            foreach (var child in children)
            {
                list.Add(child);
            }

            return list;
        }
    }
}
