/*
 * Builds delegates over NextMIDIData: a predicate that is true when an item is an instance of the
 * given type or a subtype (false for null), and a converter that casts with as and gives null when
 * the item does not match.
 */
using System;
using NextMIDI110.DataElement;

namespace NextMIDI110.Data {
	public class GeneralDelegate {
		public static Predicate<NextMIDIData> GetTypePredicator(Type type) {
			return new Predicate<NextMIDIData>(delegate(NextMIDIData obj) {
				if(type.IsInstanceOfType(obj)) { return true; }
				else { return false; }
			});
		}
		public static Converter<NextMIDIData, TOutput> GetSimpleConverter<TOutput>() where TOutput : class {
			return new Converter<NextMIDIData,TOutput>(delegate(NextMIDIData input) {
				return input as TOutput;
			});
		}
	}
}
