/*
 * Decides whether an object's non-empty member values still match a stored snapshot of key/value
 * pairs made by the ToDictionary extension. IsCovered seeds the snapshot on its first call, and on
 * each later call it compares the stored pairs with the new object, replacing or clearing the
 * snapshot when they disagree.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.Domain.Extension;

namespace QUANOTO.Domain.Objects
{
    public class CachingObject
    {
        /// <summary>
        /// Starts true, so the first IsCovered call seeds the snapshot and returns false even when
        /// the constructor already stored one. It is set back to true when a stored key is missing
        /// from a new object.
        /// </summary>
        private bool _isFirstCheck = true;

        public List<KeyValuePair<string, object>> PrevListKeyValuePairs { get; private set; }
        public CachingObject()
        {
        }

        public CachingObject(object obj)
        {
            if (obj == null) return;
            PrevListKeyValuePairs = obj.ToDictionary().ToList();
        }

        //If it is covered then it will return true, else new data made the covering man false
        public bool IsCovered(object obj, params string[] skippingProperties)
        {
            bool isNewData = false;

            //Do not give old values in the below line
            //These are stored later in the _prevListKeyValuePairs
            //If any matched to not matching then false will be returned
            List<KeyValuePair<string, object>> lstKeyValuePairs = obj.ToDictionary().Where(p => p.Value != null && !string.IsNullOrWhiteSpace(p.Value.ToString())).ToList();

            if (PrevListKeyValuePairs == null || _isFirstCheck)
            {
                PrevListKeyValuePairs = lstKeyValuePairs;
                isNewData = true;
                _isFirstCheck = false;
            }

            // The loop runs over a ToList copy, so reassigning PrevListKeyValuePairs inside it
            // does not disturb the iteration. Keys found only in the new object are ignored, and a
            // null skippingProperties array leaves no pair to compare.
            PrevListKeyValuePairs
                .Where(p => p.Value != null && !string.IsNullOrWhiteSpace(p.Value.ToString()))
                .Where(p => skippingProperties != null && skippingProperties.All(s => s != p.Key))
                .ToList()
                .ForEach(qp =>
                    {
                        KeyValuePair<string, object> matchedData = lstKeyValuePairs.FirstOrDefault(e => e.Key == qp.Key);

                        // A missing key yields the default pair, whose Key is null.
                        if (string.IsNullOrWhiteSpace(matchedData.Key))
                        {
                            isNewData = true;
                            PrevListKeyValuePairs = null;
                            _isFirstCheck = true;
                        }
                        else
                        {
                            // Example: stored {A=1,B=2} and new {A=1,B=3} make B differ, so false
                            // is returned and the snapshot becomes the new pairs. Boxed values use
                            // their own Equals, so an int 1 and a long 1 differ.
                            if (!(matchedData.Value).Equals(qp.Value))
                            {
                                isNewData = true;
                                PrevListKeyValuePairs = lstKeyValuePairs;
                            }
                        }
                    }
                );

            return !isNewData;
        }
    }
}
