/*
 * Delegate taking an encrypt flag and a byte buffer, returning the resulting byte buffer.
 */
namespace GooglePlayGames.BasicApi
{
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
