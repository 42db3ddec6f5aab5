/*
 * Reports property-level differences between two objects of the same type by reflecting over
 * public instance properties that carry CompareAttribute or CompareEnumerableAttribute.
 * DetailedCompare walks the properties of the first object's runtime type. It emits a flat
 * Variance for each differing scalar, and for collections a grouped Variance whose Items hold
 * per-element differences, recursing into elements in CompareAttributes mode. Elements present in
 * only one list become orphan Variances, whose OrphanValues GetComparablePropertiesValues fills
 * from the same attributes. The workMode and isBrararen arguments pass unchanged down the
 * recursion and decide whether OnlyForElementMode collections are compared at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using static DocumentWorkflow.Types.AnalyticalDescriptionControl;


namespace DocumentWorkflow.Types {
    /// <summary>
    /// Marks a property for scalar comparison; its Description becomes the Variance.Property label
    /// in place of the property name.
    /// </summary>
    [AttributeUsage( AttributeTargets.Property )]
    public class CompareAttribute : Attribute {
        public string Description { get; private set; }

        public CompareAttribute( string description ) {
            Description = description;
        }
    }

    /// <summary>
    /// Marks a collection property whose value must cast to IEnumerable&lt;object&gt;, so a
    /// collection of value types such as List&lt;int&gt; reads as null and is treated like a
    /// missing list.
    /// </summary>
    [AttributeUsage( AttributeTargets.Property )]
    public class CompareEnumerableAttribute : Attribute {
        public const string DefaultElementsDescription = "Elementy";
        public const string DimensionsDescription = "Wymiary";
        public const string DefaultDifferentCountMessage = "Różna ilość elementów";
        public string Description { get; private set; }
        public CompareEnumerableMode Mode { get; private set; }
        public string DifferentCountMessage { get; private set; }
        public string ElementMessage { get; private set; }
        public bool OnlyForElementMode { get; private set; }

        /// <summary>
        /// ElementMessage is a format string that receives the 1-based element position, so the
        /// default yields labels like "Element 3"; Mode chooses between recursive comparison of
        /// element attributes and plain Equals per element.
        /// </summary>
        public CompareEnumerableAttribute( string description = DefaultElementsDescription,
                                           CompareEnumerableMode mode = CompareEnumerableMode.CompareAttributes,
                                           string differentCountMessage = DefaultDifferentCountMessage, string elementMessage = "Element {0}", bool onlyForElementMode = false ) {
            Description = description;
            Mode = mode;
            DifferentCountMessage = differentCountMessage;
            ElementMessage = elementMessage;
            OnlyForElementMode = onlyForElementMode;
        }
    }

    /// <summary>
    /// One reported difference: a scalar change uses Value1/Value2 from val1 and val2, a count
    /// mismatch uses Message, a collection or element difference nests children in Items, and an
    /// element found in only one list sets IsOrphan1 or IsOrphan2 together with OrphanValues.
    /// </summary>
    public class Variance {
        public string Property { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public string Message { get; set; }
        public Variance[] Items { get; set; }
        /// <summary>
        /// Holds the element from the second list for a changed element, or the unmatched element
        /// itself for an orphan.
        /// </summary>
        public object ElementItem { get; set; }
        public bool IsOrphan1 { get; set; }
        public bool IsOrphan2 { get; set; }
        public OrphanValue[] OrphanValues { get; set; }
    }

    public class OrphanValue {
        public string Property { get; set; }
        public object Value { get; set; }
    }

    public static class CompareExtensions {
        public const string EmptyDataStr = "Brak danych";

        /// <summary>
        /// Collects (Description, value) pairs from the same attributed properties DetailedCompare
        /// inspects, to show an orphan element's contents; a property carrying both attributes
        /// yields two entries, and a collection that is not IEnumerable&lt;object&gt; is recorded
        /// as null.
        /// </summary>
        private static List<Tuple<string, object>> GetComparablePropertiesValues<T>( T val ) {
            var resultList = new List<Tuple<string, object>>();
            foreach ( var prop in val.GetType().GetProperties( BindingFlags.Instance | BindingFlags.Public ) ) {
                var attributes = prop.GetCustomAttributes( typeof( CompareAttribute ), true );
                if ( attributes.Length > 0 ) {
                    var propValue = prop.GetValue( val, null );
                    var attribute = (CompareAttribute)attributes[0];

                    resultList.Add( new Tuple<string, object>( attribute.Description, propValue ) );
                }
                attributes = prop.GetCustomAttributes( typeof( CompareEnumerableAttribute ), true );
                if ( attributes.Length > 0 ) {
                    var propValue = prop.GetValue( val, null ) as IEnumerable<object>;
                    var attribute = (CompareEnumerableAttribute)attributes[0];

                    resultList.Add( new Tuple<string, object>( attribute.Description, propValue ) );
                }
            }
            return resultList;
        }

        /// <summary>
        /// Properties come from val1's runtime type, so val2 is expected to expose the same ones;
        /// results follow reflection order, and an empty list means no attributed property
        /// differed.
        /// </summary>
        public static List<Variance> DetailedCompare<T>( this T val1, T val2, WorkModeType workMode, bool isBrararen ) {
            var resultList = new List<Variance>();

            foreach ( var prop in val1.GetType().GetProperties( BindingFlags.Instance | BindingFlags.Public ) ) {
                var attributes = prop.GetCustomAttributes( typeof( CompareAttribute ), true );
                if ( attributes.Length > 0 ) {
                    var propVal1 = prop.GetValue( val1, null );
                    var propVal2 = prop.GetValue( val2, null );

                    // Two nulls count as equal; a null first value against a non-null second, or a
                    // first value whose Equals rejects the second, is a change, so reference types
                    // without an Equals override compare by identity.
                    if ( ( propVal1 == null && propVal2 != null ) ||
                         ( propVal1 != null && !propVal1.Equals( propVal2 ) ) )
                        if ( !prop.Name.Equals( "DocumentTypeId" ) || (int)propVal1 != 1526 || (int)propVal2 != 15261 ) {
                            var attribute = (CompareAttribute)attributes[0];
                            resultList.Add(
                                new Variance {
                                                 Property = attribute.Description,
                                                 Value1 = propVal1,
                                                 Value2 = propVal2
                                             } );
                        }
                }
                attributes = prop.GetCustomAttributes( typeof( CompareEnumerableAttribute ), true );
                if ( attributes.Length > 0 ) {
                    var items1 = prop.GetValue( val1, null ) as IEnumerable<object>;
                    var items2 = prop.GetValue( val2, null ) as IEnumerable<object>;

                    if ( items1 != null && items2 != null || items1 != null || items2 != null ) {
                        var attribute = (CompareEnumerableAttribute)attributes[0];
                        // Properties flagged OnlyForElementMode are skipped only in
                        // ForHeader mode, and only when isBrararen is false.
                        if ( !attribute.OnlyForElementMode || workMode != WorkModeType.ForHeader || isBrararen ) {
                            // A null list on either side or differing counts yields a Message-only
                            // Variance; when both lists exist with different counts this entry
                            // precedes the grouped Variance added below, so the same Description
                            // can appear twice.
                            if ( items1 == null || items2 == null || items1.Count() != items2.Count() )
                                resultList.Add(
                                    new Variance {
                                                     Property = attribute.Description,
                                                     Message = attribute.DifferentCountMessage
                                                 } );

                            if ( items1 == null || items2 == null ) continue; // nie nalezy porównywać list jeżeli któraś jest null

                            // Arrays allow elements of the two lists to be paired by position.
                            var listItems1 = items1.ToArray();
                            var listItems2 = items2.ToArray();

                            var dvariances = new List<Variance>();
                            var itemChanged = false;

                            // Only positions present in both lists are paired; for example lengths
                            // 3 and 5 pair indexes 0 to 2 and leave two elements for the orphan
                            // pass.
                            var commonElementsCount = Math.Min( listItems1.Length, listItems2.Length );
                            for ( var i = 0; i < commonElementsCount; i++ ) {
                                if ( attribute.Mode == CompareEnumerableMode.CompareAttributes ) {
                                    // With T inferred as object the recursion still reflects over
                                    // each element's runtime type, and nested collections follow
                                    // the same rules.
                                    var variances = DetailedCompare( listItems1[i], listItems2[i], workMode, isBrararen );
                                    if ( variances.Count > 0 ) {
                                        dvariances.Add(
                                            new Variance {
                                                             Property = string.Format( attribute.ElementMessage, i + 1 ),
                                                             ElementItem = listItems2[i],
                                                             Items = variances.ToArray()
                                                         } );
                                        itemChanged = true;
                                    }
                                } else if ( attribute.Mode == CompareEnumerableMode.Equal ) {
                                    if ( ( listItems1[i] == null && listItems2[i] != null ) ||
                                         ( listItems1[i] != null && !listItems1[i].Equals( listItems2[i] ) ) ) {
                                        // In Equal mode the entry carries the collection's
                                        // Description rather than the element position, so several
                                        // changed elements produce identically labelled siblings.
                                        dvariances.Add(
                                            new Variance {
                                                             Property = attribute.Description,
                                                             Value1 = listItems1[i],
                                                             Value2 = listItems2[i]
                                                         } );
                                        itemChanged = true;
                                    }
                                }
                            }

                            // With equal lengths this is false and Skip yields nothing, so the
                            // orphan loop does not run; otherwise the tail of the longer list is
                            // taken.
                            var hasMoreItems1 = listItems1.Length > listItems2.Length;
                            var moreItems = hasMoreItems1
                                                ? listItems1.Skip( commonElementsCount ).ToArray()
                                                : listItems2.Skip( commonElementsCount ).ToArray();
                            for ( var i = 0; i < moreItems.Length; i++ ) {
                                dvariances.Add(
                                    new Variance {
                                                     Property = string.Format( attribute.ElementMessage, i + 1 + commonElementsCount ),
                                                     ElementItem = moreItems[i],
                                                     IsOrphan1 = hasMoreItems1, IsOrphan2 = !hasMoreItems1,
                                                     OrphanValues = GetComparablePropertiesValues( moreItems[i] ).Select( pv => new OrphanValue {
                                                         Property = pv.Item1, Value = pv.Item2
                                                     } ).ToArray()
                                                 } );
                                itemChanged = true;
                            }

                            // The grouped Variance is added only when some element changed or was
                            // orphaned; a pure count difference has already produced its own entry
                            // above.
                            if ( itemChanged )
                                resultList.Add(
                                    new Variance {
                                                     Property = attribute.Description,
                                                     Items = dvariances.ToArray()
                                                 } );
                        }
                    }
                }
            }

            return resultList;
        }
    }
}
