/*
 * Reads the brands once from a predefined-signals factory at construction, then answers each query
 * with a new list of those whose DeviceType matches the requested one.
 */
using System;
using System.Collections.Generic;

namespace Tobii.HgbIRLibrary
{
    public class SignalLibrary : ISignalLibrary
    {
        private readonly IEnumerable<IBrand> _allBrands;

        public SignalLibrary()
            : this(new PredefinedSignalsFactory())
        {
        }

        public SignalLibrary(IPredefinedSignalsFactory predefinedSignalsFactory)
        {
            if (predefinedSignalsFactory == null)
            {
                throw new ArgumentNullException();
            }

            _allBrands = predefinedSignalsFactory.GetAllBrands();
        }

        public List<IBrand> GetBrands(DeviceType deviceType)
        {
            // Filtering works only when the stored sequence is a List<IBrand>; any other sequence
            // yields an empty list.
            var allBrands = _allBrands as List<IBrand>;
            if (allBrands != null)
            {
                return allBrands.FindAll(b => b.DeviceType == deviceType);
            }

            return new List<IBrand>();
        }
    }
}
