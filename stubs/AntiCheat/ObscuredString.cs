// Stand-in for Anti-Cheat Toolkit's ObscuredString (replacement: holds the plain string, no encryption).
namespace CodeStage.AntiCheat.ObscuredTypes {
	[System.Serializable]
	public class ObscuredString {
		readonly string value;

		ObscuredString(string value) {
			this.value = value;
		}

		public static implicit operator ObscuredString(string value) {
			return value == null ? null : new ObscuredString(value);
		}

		public static implicit operator string(ObscuredString value) {
			return (object)value == null ? null : value.value;
		}

		public static bool operator ==(ObscuredString a, ObscuredString b) {
			return (string)a == (string)b;
		}

		public static bool operator !=(ObscuredString a, ObscuredString b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is ObscuredString && (ObscuredString)obj == this;
		}

		public override int GetHashCode() {
			return value.GetHashCode();
		}

		public override string ToString() {
			return value;
		}
	}
}
