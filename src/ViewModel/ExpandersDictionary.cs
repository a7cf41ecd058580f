/*
 * Dictionary of string keys to bool flags, with a copy constructor that adds each pair of another
 * instance and a ToString that lists the pairs as "key=value", for example "a=True, b=False".
 */
using imosLibrary.imos.Base;
using System.Collections.Generic;

namespace ElementManagerControl.ViewModel
{
  public class ExpandersDictionary : SerializableDictionary<string, bool>
  {
    public ExpandersDictionary() { }

    public ExpandersDictionary(ExpandersDictionary dict)
    {
      foreach (KeyValuePair<string, bool> pair in dict)
      {
        this.Add(pair.Key, pair.Value);
      }
    }

    public override string ToString()
    {
      List<string> sl = new List<string>(this.Count);

      foreach (var p in this)
        sl.Add(string.Format("{0}={1}", p.Key, p.Value));

      return string.Join(", ", sl.ToArray());
    }
  }
}
