namespace DatabaseLinker
{
	class DefaultComboBoxItem
	{
		private string _name;

		/// <summary>
		/// This object is used for combo boxes to store the default value.
		/// </summary>
		/// <param name="name">The default value.</param>
		public DefaultComboBoxItem(string name)
		{
			_name = name;
		}
		
		/// <summary>
		/// Returns the stored name, which is the text the combo box shows.
		/// </summary>
		public override string ToString()
		{
			return _name;
		}
	}
}
