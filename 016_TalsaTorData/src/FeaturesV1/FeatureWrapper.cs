/*
 * Fluent helpers and a property-grid adapter for features. Each FeatureExtensions method changes
 * the feature or collection it is called on and returns that same instance, so construction calls
 * can be chained. FeatureWrapper implements ICustomTypeDescriptor so that a grid bound to it lists
 * the wrapped feature's Fields as editable properties. Each field gets its own
 * TestResultPropertyDescriptor, and the wrapper's own type properties are listed after them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TalsaTor.Data.FeaturesV1
{
    public static class FeatureExtensions
    {
        /// <summary>
        /// Returns the collection it was given, so several Add calls can be chained on one
        /// collection.
        /// </summary>
        public static TalsaTor.Geographic.CoordinateCollection Add(
            this TalsaTor.Geographic.CoordinateCollection collection,
            TalsaTor.Geographic.Coordinate coord)
        {
            collection.Add(coord);
            return collection;
        }

        public static TalsaTor.Geographic.CoordinateCollection Add(this TalsaTor.Geographic.CoordinateCollection collection,
            double x, double y, double z)
        {
            collection.Add(new TalsaTor.Geographic.Coordinate(x, y, z));
            return collection;
        }

        public static LineFeature AddCoordinate(this LineFeature feature,
            TalsaTor.Geographic.Coordinate coord)
        {
            feature.Coordinates.Add(coord);
            return feature;
        }

        public static LineFeature AddCoordinate(this LineFeature feature,
            double x, double y, double z)
        {
            feature.Coordinates.Add(new TalsaTor.Geographic.Coordinate(x,y,z));
            return feature;
        }

        /// <summary>
        /// Two-coordinate form for planar data: z is fixed at 0.
        /// </summary>
        public static LineFeature AddCoordinate(this LineFeature feature, 
            double x, double y)
        {
            feature.Coordinates.Add(new TalsaTor.Geographic.Coordinate(x, y, 0d));
            return feature;
        }

        public static SimpleFeature AddCoordinate(this SimpleFeature feature,
            TalsaTor.Geographic.Coordinate coord)
        {
            feature.Coordinates.Add(coord);
            return feature;
        }

        /// <summary>
        /// Builds the Coordinate and passes it to the Coordinate overload above, so every
        /// SimpleFeature path ends in one Coordinates.Add call.
        /// </summary>
        public static SimpleFeature AddCoordinate(this SimpleFeature feature,
            double x, double y, double z) => feature.AddCoordinate(new TalsaTor.Geographic.Coordinate(x, y, z));

        public static SimpleFeature AddCoordinate(this SimpleFeature feature,
            double x, double y) => feature.AddCoordinate(new TalsaTor.Geographic.Coordinate(x, y, 0d));


        /// <summary>
        /// Assigns the style, replacing any style already set rather than merging with it.
        /// </summary>
        public static Feature AddStyle(this Feature feature, Style style)
        {
            feature.Style = style;
            return feature;
        }

        public static Feature AddField(this Feature feature, Field field)
        {
            feature.Fields.Add(field);
            return feature;
        }

        /// <summary>
        /// Passes name and value on to FieldCollection.AddField, which decides how the Field is
        /// built.
        /// </summary>
        public static Feature AddField(this Feature feature, string name, object value)
        {
            feature.Fields.AddField(name, value);
            return feature;
        }

        /// <summary>
        /// Because it is generic, the caller's static type is returned, so a chain can go on
        /// calling subtype members; the non-generic overload at 267 narrows the result to Feature.
        /// </summary>
        public static T AddField<T>(this T feature, Field field) where T: Feature
        {
            feature.Fields.Add(field);
            return feature;
        }

        /// <summary>
        /// Accepts any Feature, unlike the typed Add methods of ComplexLineFeature and
        /// ComplexMultilineFeature, which limit what may be added.
        /// </summary>
        public static AggregateFeature AddFeature(this AggregateFeature feature, Feature newFeature)
        {
            feature.Features.Add(newFeature);
            return feature;
        }

        public static MultilineFeature AddLine(this MultilineFeature feature, LineFeature line)
        {
            feature.Add(line);
            return feature;
        }

        public static ComplexMultilineFeature AddLine(this ComplexMultilineFeature feature, ComplexLineFeature line)
        {
            feature.Add(line);
            return feature;
        }

        public static ComplexLineFeature AddPoint(this ComplexLineFeature feature, PointFeature point)
        {
            feature.Add(point);
            return feature;
        }
    }

    public class FeatureWrapper : ICustomTypeDescriptor
    {
        public FeatureWrapper(Feature feature) => Feature = feature;

        private Feature Feature { get; set; }

        public AttributeCollection GetAttributes() => AttributeCollection.Empty;

        /// <summary>
        /// typeof(Feature) names the Feature type, so this reports the base type's name and not the
        /// runtime type of the wrapped instance.
        /// </summary>
        public string GetClassName() => typeof(Feature).FullName;

        public string GetComponentName() => typeof(Feature).Name;

        public TypeConverter GetConverter() => null;

        public EventDescriptor GetDefaultEvent() => null;

        public PropertyDescriptor GetDefaultProperty() => null;

        public object GetEditor(Type editorBaseType) => null;

        public EventDescriptorCollection GetEvents(Attribute[] attributes) =>
            EventDescriptorCollection.Empty;

        public EventDescriptorCollection GetEvents() => EventDescriptorCollection.Empty;

        /// <summary>
        /// Field descriptors come first, in the order of Feature.Fields, followed by the public
        /// properties of the wrapper's runtime type. A null attributes array, as passed by the
        /// overload below, applies no filter.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            var propertyDescriptors =
                new List<PropertyDescriptor>();

            foreach (Field result in Feature.Fields)
            {
                propertyDescriptors.Add(
                        new TestResultPropertyDescriptor(result));
            }

            //add the obj specific props
            var objProps =
                TypeDescriptor.GetProperties(
                        GetType(), attributes);

            foreach (PropertyDescriptor pd in objProps)
            {
                propertyDescriptors.Add(pd);
            }

            return new PropertyDescriptorCollection(
                propertyDescriptors.ToArray());
        }

        public PropertyDescriptorCollection GetProperties() => 
            GetProperties((Attribute[]) null);

        /// <summary>
        /// Grids pass this owner to the descriptors as the component. TestResultPropertyDescriptor
        /// ignores that argument and works on its stored field.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) => this;
    }

    /// <summary>
    /// Exposes one Field as a string-typed property named after the field; GetValue, SetValue and
    /// ResetValue act on that field, whatever component the grid passes.
    /// </summary>
    public class TestResultPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Holds the field that this descriptor reads and edits.
        /// </summary>
        private readonly Field _field;

        public TestResultPropertyDescriptor(Field field) : base(field.Name, null)
        {
            _field = field;
          
        }

        public override Type ComponentType => typeof(FieldCollection);

        public override bool IsReadOnly => false;

        /// <summary>
        /// Declared as string, yet SetValue stores whatever object it receives, with no conversion.
        /// </summary>
        public override Type PropertyType => typeof(string);

        /// <summary>
        /// Always true, so a grid's Reset command is always offered, and it clears Contents to
        /// null.
        /// </summary>
        public override bool CanResetValue(object component) => true;

        public override object GetValue(object component) =>
            _field.Contents;

        public override void ResetValue(object component) => 
            _field.Contents = null;

        public override void SetValue(object component, object value) => 
            _field.Contents = value;

        /// <summary>
        /// Returning false tells designers the value never differs from its default, so it is not
        /// treated as changed.
        /// </summary>
        public override bool ShouldSerializeValue(object component) => false;
    }
}
