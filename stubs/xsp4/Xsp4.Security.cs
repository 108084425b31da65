// 替身(stand-in): Mono 6.8 从 Mono.Security 中删除了旧的 TLS 实现 Mono.Security.Protocol.Tls,
// 而 Debian 12 的 xsp4 4.2 仍引用其中的类型, 因此原样无法启动。
// 这里只声明 xsp4 引用到的那几个类型, 让 xsp4 能加载并以 http 运行; https 不可用(构造即抛出)。
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

[assembly: AssemblyVersion("4.0.0.0")]

namespace Mono.Security.Protocol.Tls
{
	public enum SecurityProtocolType
	{
		Default = -1073741824,
		Ssl2 = 12,
		Ssl3 = 48,
		Tls = 192
	}

	public delegate AsymmetricAlgorithm PrivateKeySelectionCallback(X509Certificate certificate, string targetHost);

	public delegate bool CertificateValidationCallback(X509Certificate certificate, int[] certificateErrors);

	public abstract class SslStreamBase : Stream
	{
		/// <summary>
		/// Fixed at 0 in this stub; Mono.Security reports the negotiated strength.
		/// </summary>
		public int CipherStrength { get { return 0; } }
		public int KeyExchangeStrength { get { return 0; } }
	}

	public class SslServerStream : SslStreamBase
	{
		public SslServerStream(Stream stream, X509Certificate serverCertificate, bool clientCertificateRequired, bool ownsStream)
		{
			throw new NotSupportedException("https is not available: Mono 6.8 has no Mono.Security.Protocol.Tls");
		}

		public PrivateKeySelectionCallback PrivateKeyCertSelectionDelegate { get; set; }
		public CertificateValidationCallback ClientCertValidationDelegate { get; set; }
		/// <summary>
		/// Always false here; Mono.Security's stream reports the inner stream's abilities.
		/// </summary>
		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		/// <summary>
		/// Does nothing here; the library flushes the inner stream.
		/// </summary>
		public override void Flush() { }
		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
		public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
	}
}
