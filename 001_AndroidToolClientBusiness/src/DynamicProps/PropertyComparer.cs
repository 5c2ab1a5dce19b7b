using System;
using System.Collections.Generic;

namespace DynamicProps {
    class PropertyComparer:IComparer<DynamicPropDescriptor>
    {
        #region IComparer<DynamicPropDescriptor> Members

        public int Compare(DynamicPropDescriptor x, DynamicPropDescriptor y)
        {
            PropertySortAttribute xAttr = (PropertySortAttribute)x.GetAttribute(typeof(PropertySortAttribute));
            PropertySortAttribute yAttr = (PropertySortAttribute)y.GetAttribute(typeof(PropertySortAttribute));
            if (xAttr != null && yAttr != null)
                return xAttr.SortPosition.CompareTo(yAttr.SortPosition);
            else if (xAttr != null && yAttr == null)
                return 1;
            else if (xAttr == null && yAttr != null)
                return -1;
            else return x.Name.CompareTo(y.Name);
        }

        #endregion
    }
}
