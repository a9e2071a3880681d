namespace au.com.rendaro.simian
{
	// Passes Ruby's tokens on as they come.
	internal sealed class TokenWrapper : TokenSinkDecorator
	{
		public TokenWrapper(IValueWriter decorated)
			: base(decorated)
		{
		}
	}
}
