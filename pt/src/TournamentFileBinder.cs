using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace pt
{
    /// <summary>
    /// Lets the binary formatter read from a tournament file only the types the model is made of:
    /// its own classes, the lists and dictionaries that hold them (with their equality comparers),
    /// primitives, strings, dates and the drawing structs of a match. Any other type refuses the
    /// file as one of another format.
    /// </summary>
    internal sealed class TournamentFileBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsModelType(type))
                throw new FormatException("Формат файлу не підтримується");
            return type;
        }

        private static bool IsModelType(Type type)
        {
            if (type.IsArray)
                return IsModelType(type.GetElementType());
            if (type.IsGenericType)
            {
                Type def = type.GetGenericTypeDefinition();
                return (def == typeof(List<>) || def == typeof(Dictionary<,>) || def == typeof(KeyValuePair<,>)
                        || (def.Assembly == typeof(object).Assembly && def.Namespace == "System.Collections.Generic"
                            && def.Name.EndsWith("EqualityComparer`1")))
                    && type.GetGenericArguments().All(IsModelType);
            }
            return type.Assembly == typeof(TournamentFileBinder).Assembly || type.IsPrimitive
                || type == typeof(string) || type == typeof(DateTime)
                || type == typeof(Color) || type == typeof(Point) || type == typeof(Rectangle);
        }
    }
}
