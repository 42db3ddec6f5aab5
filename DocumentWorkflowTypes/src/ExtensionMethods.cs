/*
 * Shared helpers: finding the member named by a lambda, serializing an object to an XML string,
 * and turning a string of two-digit groups into text with a given encoding.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace DocumentWorkflow.Types
{
    public static class ExtensionMethods
    {
        public static MemberInfo GetMemberInfo(this Expression expression)
        {
            var lambda = (LambdaExpression)expression;
            MemberExpression memberExpression;

            // A body wrapped in a conversion, as when a value-type property is returned as object,
            // holds the member access as its operand; any other body shape throws
            // InvalidCastException.
            if (lambda.Body is UnaryExpression)
            {
                var unaryExpression = (UnaryExpression)lambda.Body;
                memberExpression = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                memberExpression = (MemberExpression)lambda.Body;
            }

            return memberExpression.Member;
        }

        public static string SerializeToXmlString(this object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            var stream = new System.IO.MemoryStream();
            serializer.Serialize(stream, obj);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static string GetDecodedVersion(this Encoding encoding, string value)
        {
            if(value == null)
            {
                // A null value returns "Unknown" instead of throwing.
                return "Unknown";
            }

            // Each pair of characters is parsed as a decimal number into one byte, e.g. "7265"
            // gives bytes 72 and 65; a pair with non-digits throws FormatException.
            byte[] outputb = new byte[value.Length / 2];
            int k = 0;
            for(int i = 0; i < value.Count(); i += 2)
            {
                outputb[k] = byte.Parse(value.Substring(i, 2));
                k++;
            }
            return encoding.GetString(outputb);
        }
    }
}
