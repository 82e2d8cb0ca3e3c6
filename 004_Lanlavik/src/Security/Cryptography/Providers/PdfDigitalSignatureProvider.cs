/*
 * Signs and inspects PDF documents through iTextSharp, using BouncyCastle for certificates and
 * digests. Sign builds the certificate chain from the context's certificate and stamps an appended
 * signature into a temporary file, leaving a reserved hole for the signature. It hashes the rest
 * of the file, signs the authenticated attributes with the context's RSA key and embeds the PKCS#7
 * result. A second pass follows once the real signature size is known, and the signed bytes then
 * replace the context stream's content. UpdateAppearance prepares the visible field,
 * GetFileDescriptions reports page sizes and whether signatures exist, and ExtractDigitalSignature
 * reads existing signatures back with their certificates and validity.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Lanlavik.IO;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;

namespace Lanlavik.Security.Cryptography.Providers
{
    public sealed class PdfDigitalSignatureProvider : IDigitalSignatureProvider
    {
        #region IDigitalSignatureProvider Implement

        /// <summary>
        /// A null context gives false. Otherwise, reading ContentType triggers the context's
        /// one-time detection.
        /// </summary>
        public bool IsStreamOperableOnProvider(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null)
            {
                return false;
            }
            return FileContentTypes.Pdf == providerContext.ContentType;
        }

        public FileDescriptions GetFileDescriptions(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null)
            {
                throw new ArgumentNullException("providerContext", CertificateException.GetMessage("IO.Security.Certificate.NoAnalyseWithoutContext"));
            }
                        
            if (providerContext.Stream == null)
            {
                throw new ArgumentNullException("providerContext", CertificateException.GetMessage("IO.Security.Certificate.NoAnalyseWithoutStream"));
            }
            
            // Content type detection already rewinds the stream, and the Seek below rewinds it
            // again so the reader always starts at byte zero. The stream must therefore be
            // seekable.
            if (FileContentTypes.Pdf != providerContext.ContentType)
            {
                throw new CertificateException("IO.Security.Certificate.NoAnalyseWithoutProvider");
            }

            FileDescriptions result = new FileDescriptions(providerContext.Stream);
            PdfReader pdfReaderITS = null;

            #pragma warning disable 136
            providerContext.Stream.Seek(0, SeekOrigin.Begin);
            pdfReaderITS = new PdfReader(providerContext.Stream);
            #pragma warning restore 136
            try
            {
                result.ContentType = providerContext.ContentType;
                IList<string> sigNames = pdfReaderITS.AcroFields.GetSignatureNames();
                // The document counts as signed when AcroFields reports at least one signature
                // field name.
                result.IsSigned = sigNames.Count > 0;
                result.PageCount = pdfReaderITS.NumberOfPages;
                // iTextSharp numbers pages from 1, so the loop runs from 1 to PageCount inclusive.
                // Each size is stored as a Rect at the origin with the width and height from
                // GetPageSize.
                for (int i = 1; i <= result.PageCount; i++) {
                    Rectangle rect = pdfReaderITS.GetPageSize(i);
                    result._pagesSize.Add(new Rect(0, 0, rect.Width, rect.Height));                    
                }
            }
            finally
            {
                #pragma warning disable 136
                // The reader is closed even when reading the document fails.
                pdfReaderITS.Close();
                pdfReaderITS = null;
                #pragma warning restore 136
            }

            return result;
        }

        public DigitalSignature GenerateSign(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null)
            {
                throw new ArgumentNullException("providerContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutContext"));
            }            
            #pragma warning disable 136
            throw new NotImplementedException();
            #pragma warning restore 136
        }
        
        /// <summary>
        /// Requires CertificateInformation with a certificate instance, a non-null
        /// DigitalSignatureContent, and a readable, writable and seekable stream. Every failure is
        /// rethrown wrapped in a SignStoppedByError CertificateException, including the
        /// not-enough-space and no-RSA-key errors raised inside.
        /// </summary>
        public void Sign(DigitalSignatureProviderContext providerContext)
        {
            if (providerContext == null) {
                throw new ArgumentNullException("providerContext", CertificateException.GetMessage("IO.Security.Certificate.NoSignWithoutContext"));
            }
            #pragma warning disable 136

            FileStream fileTmp = null;
            // Set only when the final pass has produced signed output. It tells the cleanup to
            // copy the temp file back into the context stream.
            bool retainTmpITS = false;
            string nameTmpITS = null;
            // The signature size in bytes measured on the previous pass; it is -1 until the first
            // pass completes. Any positive value makes the next pass reopen the source and reserve
            // exactly that many bytes.
            int initialEstimate = -1;

            try {
                List<Org.BouncyCastle.X509.X509Certificate> chain = new  List<Org.BouncyCastle.X509.X509Certificate>();
                X509Chain sessionChain = new X509Chain();

                // Builds the chain with X509Chain, whose first element is the signer's own
                // certificate. Each element is converted to a BouncyCastle certificate, because
                // PdfPkcs7 and the appearance's CertChain take that type.
                sessionChain.Build(providerContext.CertificateInformation.CertificateInstance);
                foreach (X509ChainElement element in sessionChain.ChainElements) {
                    chain.Add(DotNetUtilities.FromX509Certificate(element.Certificate));
                }

                PdfReader readerITS = new PdfReader(providerContext.Stream);
                Image imageITS = null;
                try
                {
                    // Each pass starts clean: the previous pass's temp stream is released and its
                    // file deleted, so only the last pass's output can survive.
                    while (true)
                    {
                        if (fileTmp != null) {
                            fileTmp.Dispose();
                            fileTmp = null;
                        }
                        if (!string.IsNullOrEmpty(nameTmpITS) && File.Exists(nameTmpITS)) {
                            File.Delete(nameTmpITS);
                        }
                        
                        // From the second pass on, a fresh reader is opened from the start of the
                        // source stream, so each stamper works on its own reader.
                        if (initialEstimate > 0) {
                            providerContext.Stream.Seek(0, SeekOrigin.Begin);
                            readerITS = new PdfReader(providerContext.Stream);
                        }

                        nameTmpITS = Path.GetTempFileName();
                        fileTmp = new FileStream(nameTmpITS, FileMode.Create, FileAccess.ReadWrite);
                        // Creates an appending signature stamper that writes into the temp file;
                        // the '\0' version argument keeps the document's PDF version.
                        PdfStamper stamperITS = PdfStamper.CreateSignature(readerITS, fileTmp, '\0', null, true);
                        
                        try {
                            PdfDictionary dataITS = null;
                            PdfSignatureAppearance appearanceITS = stamperITS.SignatureAppearance;

                            try
                            {
                                // Only the chain is supplied, with no private key. The signature
                                // value is computed below with the context's key and supplied as
                                // an external digest.
                                appearanceITS.SetCrypto(null, chain.ToArray(), null, null);
                                // On a second pass this restores the image captured after the
                                // first pass, so UpdateAppearance does not load it again from the
                                // content's stream.
                                appearanceITS.Image = imageITS;
                                UpdateAppearance(readerITS, appearanceITS, providerContext.DigitalSignatureContent);

                                // Declares a detached PKCS#7 signature for the Adobe.PPKLite
                                // filter. It copies the reason, contact and location that
                                // UpdateAppearance put on the appearance.
                                PdfSignature dic = new PdfSignature(PdfName.AdobePpklite, PdfName.AdbePkcs7Detached);
                                dic.Reason = appearanceITS.Reason;
                                dic.Contact = appearanceITS.Contact;
                                dic.Location = appearanceITS.Location;
                                appearanceITS.CryptoDictionary = dic;
                                // The first pass reserves 15000 bytes; later passes reserve the
                                // size measured on the previous pass.
                                int estimatedSignatureSpace = 15000;

                                if (initialEstimate > 0) {
                                    estimatedSignatureSpace = initialEstimate;
                                }

                                var exc = new System.util.NullValueDictionary<PdfName, int>();
                                // The Contents hole is counted in hex characters: two per byte
                                // plus the two angle brackets of a hex string. For example, 15000
                                // bytes reserve 30002 characters.
                                exc.Add(PdfName.Contents, estimatedSignatureSpace * 2 + 2);
                                // PreClose writes the document with that hole left open.
                                // Afterwards, RangeStream yields every byte except the hole.
                                appearanceITS.PreClose(exc);

                                PdfPkcs7 sgnITS = new PdfPkcs7(
                                                            null,
                                                            chain.ToArray(),
                                                            null,
                                                            providerContext.HashAlgorithm,
                                                            false);
                                // The BouncyCastle digest uses the same hash name as the PKCS#7:
                                // SHA256 for RsaSha256, for instance, or SHA1 when no algorithm is
                                // set.
                                IDigest messageDigestITS = DigestUtilities.GetDigest(providerContext.HashAlgorithm);

                                Stream messageData = appearanceITS.RangeStream;
                                byte[] messageBuffer = new byte[15000];
                                int numberOfReadBytes;
                                // Hashes the signed byte ranges in 15000-byte chunks. The final
                                // value becomes the message digest inside the authenticated
                                // attributes.
                                while ((numberOfReadBytes = messageData.Read(messageBuffer, 0, messageBuffer.Length)) > 0)
                                {
                                    messageDigestITS.BlockUpdate(messageBuffer, 0, numberOfReadBytes);
                                }
                                byte[] messageDigestValue = new byte[messageDigestITS.GetDigestSize()];
                                messageDigestITS.DoFinal(messageDigestValue, 0);

                                // One timestamp serves both the attribute bytes that get signed
                                // and the encoded PKCS#7, so the signing time in the container
                                // matches the bytes the key signed.
                                DateTime timeStamp = DateHelper.GetGMTDateTime(DateTime.Now);
                                byte[] attributesITS = PdfPkcs7.GetAuthenticatedAttributeBytes(messageDigestValue, timeStamp, null);

                                // Only an RSACryptoServiceProvider key can sign here. Any other
                                // key type, or no key at all, raises SignErrorNoRSAKey.
                                RSACryptoServiceProvider preferedCertProvider = providerContext.PreferedAsymmetricAlgorithm as RSACryptoServiceProvider;
                                if (preferedCertProvider == null) {
                                    throw new CertificateException("IO.Security.Certificate.SignErrorNoRSAKey");
                                }
                                CspParameters cspParameters = new CspParameters();
                                cspParameters.KeyContainerName = preferedCertProvider.CspKeyContainerInfo.KeyContainerName;
                                cspParameters.ProviderName = preferedCertProvider.CspKeyContainerInfo.ProviderName;
                                cspParameters.ProviderType = preferedCertProvider.CspKeyContainerInfo.ProviderType;
                                cspParameters.Flags = CspProviderFlags.NoPrompt;
                                preferedCertProvider.PersistKeyInCsp = true;
                                
                                // SignData hashes the attribute bytes with the context's hash
                                // object and signs them with the RSA key. The result is passed on
                                // as the PKCS#7's external digest.
                                byte[] signedDataITS = preferedCertProvider.SignData(attributesITS, providerContext.HashAlgorithmObject);

                                sgnITS.SetExternalDigest(signedDataITS, null, "RSA");

                                // Encodes the full PKCS#7 container from the chain, the external
                                // signature, the message digest and the same timestamp.
                                byte[] encodedPKCS7 = sgnITS.GetEncodedPkcs7(messageDigestValue, timeStamp, null, null);

                                // Throws SignErrorNotEnoughSpace when the encoding exceeds the
                                // reservation by more than two bytes. For example, with 15000
                                // bytes reserved, a 15003-byte encoding fails.
                                if (estimatedSignatureSpace + 2 < encodedPKCS7.Length) {
                                    throw new CertificateException("IO.Security.Certificate.SignErrorNotEnoughSpace");
                                }
                                // After the first pass initialEstimate is -1, so the measured
                                // length always forces a second pass. For example, a 4200-byte
                                // encoding sets initialEstimate to 4200, copies the image for
                                // reuse, and the loop then reserves 8402 characters. A later pass
                                // loops again only when its encoding exceeds the estimate by one
                                // or two bytes.
                                if (initialEstimate < encodedPKCS7.Length) {
                                    initialEstimate = encodedPKCS7.Length;
                                    imageITS = Image.GetInstance(appearanceITS.Image);
                                    continue;
                                }

                                // The buffer is zero-padded to exactly the reserved byte count, so
                                // its hex form fills the hole that PreClose left.
                                byte[] myBuff = new byte[initialEstimate];
                                System.Array.Copy(encodedPKCS7, 0, myBuff, 0, encodedPKCS7.Length);
                                dataITS = new PdfDictionary();
                                dataITS.Put(PdfName.Contents, new PdfString(myBuff).SetHexWriting(true));
                                // Marks success. Together with dataITS, this lets the finally
                                // close the appearance and lets the outer cleanup copy the temp
                                // file back.
                                retainTmpITS = true;
                            } finally {
                                if (dataITS != null && retainTmpITS) {
                                    #pragma warning disable 136
                                    // Close writes the signature into the hole and finishes
                                    // writing the signed PDF into the temp file. The fileTmp
                                    // reference is then dropped so later cleanup does not touch
                                    // that stream.
                                    appearanceITS.Close(dataITS);
                                    fileTmp = null;
                                    #pragma warning restore 136
                                }
                            }
                            // Reached only on success; a continue above skips it, and an exception
                            // leaves through the finally blocks.
                            break;
                        } finally {
                            stamperITS = null;
                        }
                    }
                }
                finally
                {
                    // Runs on success and on failure: it closes the reader, then either publishes
                    // the signed temp file or just releases it.
                    readerITS.Close();
                    readerITS = null;

                    if (retainTmpITS && !string.IsNullOrEmpty(nameTmpITS) && File.Exists(nameTmpITS)) {
                        using (fileTmp = new FileStream(nameTmpITS, FileMode.Open, FileAccess.Read)) {
                            // Truncates the context stream, replaces its content with the signed
                            // PDF and rewinds it for the caller. The unsigned bytes are no longer
                            // in the stream after this.
                            providerContext.Stream.SetLength(0);
                            StreamHelper.CopyStream(fileTmp, providerContext.Stream);
                            providerContext.Stream.Seek(0, SeekOrigin.Begin);
                        }
                        fileTmp = null;
                    } else {
                        if (fileTmp != null) {
                            fileTmp.Dispose();
                        }
                        fileTmp = null;            
                    }

                    // The temp file is deleted whatever the outcome.
                    if (!string.IsNullOrEmpty(nameTmpITS) && File.Exists(nameTmpITS)) {
                        File.Delete(nameTmpITS);
                    }
                }
            }
            catch (Exception exception)
            {
                // Callers only ever see a CertificateException, with the original failure as its
                // inner exception.
                throw new CertificateException("IO.Security.Certificate.SignStoppedByError", exception);
            }
            #pragma warning restore 136
        }

        public bool VerifyIntegrity(Stream stream)
        {
            throw new NotImplementedException();
        }

        public bool VerifyCertificate(Stream stream)
        {
            throw new NotImplementedException();
        }

        public bool VerifyCertificate(X509Certificate2 certificate)
        {
            if (certificate == null)
            {
                return false;
            }
            return DigitalSignatureFrameworkProvideHelper.VerifyCertificate(certificate);
        }
        
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public DigitalSignatureCollection ExtractDigitalSignature(Stream stream)
        {
            // An unreadable stream is reported with the same ArgumentNullException as a null
            // stream.
            if (stream == null || !stream.CanRead)
            {
                throw new ArgumentNullException("stream", CertificateException.GetMessage("IO.Security.Certificate.NoExtractSignsWithoutStream"));
            }

            DigitalSignatureCollection result = new DigitalSignatureCollection();

            PdfReader readerITS = new PdfReader(stream);
            try
            {
                AcroFields imageITS = readerITS.AcroFields;
                // A document without form fields yields an empty collection.
                if (imageITS == null) {
                    return result;
                }

                foreach (string name in imageITS.GetSignatureNames())
                {
                    CertificateIdentity information = new CertificateIdentity();
                    CertificateInformation instance = new CertificateInformation(information);
                    DigitalSignatureContent content = new DigitalSignatureContent();
                    DigitalSignature signTmp = new DigitalSignature()
                    {
                        CertificateInformation = instance,
                        SigningName = name,
                        DigitalSignatureContent = content
                    };
                                        
                    // VerifySignature parses the named signature's PKCS#7. Its location goes into
                    // Applicant, mirroring how UpdateAppearance writes Applicant into Location. An
                    // unrecognised hash name leaves AlgorithmId null.
                    PdfPkcs7 pkcs7 = imageITS.VerifySignature(name);
                    content.AlgorithmId = LoadHashAlgorithm(pkcs7.GetHashAlgorithm());
                    content.Applicant = pkcs7.Location;
                    content.Reason = pkcs7.Reason;

                    X509Certificate2 certificateData = null;
                    // Converting the embedded certificate to a framework certificate may fail.
                    // That failure is ignored and handled below by a certificate lookup instead.
                    try {
                        certificateData = new X509Certificate2(pkcs7.SigningCertificate.GetEncoded());
                    } catch (Exception) {
                    }
                    try {
                        // Without a usable certificate, the identity gets the issuer name, the
                        // local machine name and empty serial and thumbprint, and
                        // LocateCertificate searches for a match. Otherwise CreateInformation
                        // fills the identity from the certificate. Errors on either path are
                        // ignored.
                        if (certificateData == null) {                        
                            information.Issuer = pkcs7.SigningCertificate.IssuerDN.ToString();                        
                            information.SerialNumber = string.Empty;
                            information.Thumbprint = string.Empty;
                            information.MachineName = Environment.MachineName;

                            instance = CertificateHelper.LocateCertificate(information);
                        } else {
                            instance = CertificateInformationHelper.CreateInformation(information, certificateData);
                        }
                    } catch (Exception) {
                    }

                    // Falls back to a bare information object wrapping the identity, so every
                    // returned signature has non-null CertificateInformation.
                    if (instance == null) {
                        instance = new CertificateInformation(information);
                    }

                    signTmp.CertificateInformation = instance;
                    signTmp.SigningDateTime = pkcs7.SignDate;
                    // Validity is iTextSharp's check of the signature against the document data it
                    // covers.
                    signTmp.SigningIsValid = pkcs7.Verify();
                    try {
                        signTmp._signingValue = null;
                    } catch (Exception) {
                    }
                    result.Add(signTmp);
                }
            } catch (Exception exception) {
                // Any failure is rethrown as ExtractSignsError, and the reader is always closed.
                throw new CertificateException("IO.Security.Certificate.ExtractSignsError", exception);
            } finally {
                #pragma warning disable 136
                readerITS.Close();
                #pragma warning restore 136
            }

            return result;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Configures the appearance from the content and may change the content itself: it clamps
        /// PageNumber into the document's page range and can replace ImageStream. It must run after
        /// SetCrypto, because the text reads the signer's common name from CertChain[0].
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void UpdateAppearance(PdfReader readerITS, PdfSignatureAppearance appearanceITS, DigitalSignatureContent digitalSignatureContent)
        {
            appearanceITS.Layer2Font = new Font(Font.COURIER, 10);
            appearanceITS.Reason = digitalSignatureContent.Reason;
            appearanceITS.Contact = digitalSignatureContent.EmailAddress;
            // An empty Applicant becomes the literal location "...", so Location is never empty
            // afterwards.
            if (string.IsNullOrEmpty(digitalSignatureContent.Applicant))
            {
                appearanceITS.Location = "...";
            }
            else
            {
                appearanceITS.Location = digitalSignatureContent.Applicant;
            }
            
            // The text is the signer's CN, then a "- reason" line if a reason is set, then a "-
            // location" line, which always appears because Location is never empty. For example,
            // CN A, reason OK and no applicant give three lines: A, - OK and - ...
            if (digitalSignatureContent.Render != RenderSignature.ImageWithNoText)
            {
                StringBuilder text = new StringBuilder();
                if (appearanceITS.CertChain != null && appearanceITS.CertChain.Length > 0)
                {
                    #pragma warning disable 136
                    text.Append(PdfPkcs7.GetSubjectFields(appearanceITS.CertChain[0]).GetField("CN"));
                    #pragma warning restore 136
                }
                else
                {
                    text.Append(string.Empty);
                }

                if (!string.IsNullOrEmpty(appearanceITS.Reason))
                {
                    text.Append('\n').Append("- ").Append(appearanceITS.Reason);
                }
                if (!string.IsNullOrEmpty(appearanceITS.Location))
                {
                    text.Append('\n').Append("- ").Append(appearanceITS.Location);
                }

                appearanceITS.Layer2Text = text.ToString();
            }            
            else
            {
                // ImageWithNoText gets a single space instead of the generated text.
                appearanceITS.Layer2Text = " ";
            }
            
            // NoVisible skips everything below, so no rectangle is set and the signature has no
            // visible field.
            if (digitalSignatureContent.Render != RenderSignature.NoVisible)
            {
                // A page below 1 becomes 1, and one beyond the document becomes the last page; for
                // example, 9 in a 5-page file becomes 5. The adjusted number is written back into
                // the content.
                if (digitalSignatureContent.PageNumber < 1)
                {
                    digitalSignatureContent.PageNumber = 1;
                }
                else
                {
                    int numberOfPagesITS = readerITS.NumberOfPages;
                    if (digitalSignatureContent.PageNumber > numberOfPagesITS)
                    {
                        digitalSignatureContent.PageNumber = numberOfPagesITS;
                    }
                }

                // For TextWithNoImage with no image yet, the caller's ImageStream is disposed and
                // replaced by the embedded empty PNG resource when the assembly contains it. On
                // later Sign passes the image is already set, so this runs only once.
                if (appearanceITS.Image == null && digitalSignatureContent.Render == RenderSignature.TextWithNoImage)
                {
                    // Add Empty image into logo
                    if (digitalSignatureContent.ImageStream != null)
                    {
                        digitalSignatureContent.ImageStream.Dispose();
                    }
                    System.Reflection.Assembly dataAssembly = System.Reflection.Assembly.GetExecutingAssembly();

                    if (dataAssembly.GetManifestResourceInfo("Lanlavik.Security.Cryptography.Providers.EmptyImage.png") != null)
                    {
                        digitalSignatureContent.ImageStream = new MemoryStream(0);
                        StreamHelper.CopyStream(dataAssembly.GetManifestResourceStream("Lanlavik.Security.Cryptography.Providers.EmptyImage.png"), digitalSignatureContent.ImageStream);
                        digitalSignatureContent.ImageStream.Seek(0, SeekOrigin.Begin);
                    }
                }

                // A failure to load the image is ignored and leaves the appearance without an
                // image.
                try
                {
                    if (appearanceITS.Image == null && digitalSignatureContent.ImageStream != null && digitalSignatureContent.ImageStream.Length > 0)
                    {
                        digitalSignatureContent.ImageStream.Seek(0, SeekOrigin.Begin);
                        appearanceITS.Image = iTextSharp.text.Image.GetInstance(digitalSignatureContent.ImageStream);
                    }
                }
                catch (Exception) {
                }

                Rectangle rectITS = null;
                // The size comes from Sizes if set, otherwise from the image unless rendering
                // TextWithNoImage, otherwise a default of 100 by 50.
                if (digitalSignatureContent.Sizes != null)
                {
                    rectITS = new Rectangle(0, 0, (float)digitalSignatureContent.Sizes.Value.Width, (float)digitalSignatureContent.Sizes.Value.Height);
                }
                else if (appearanceITS.Image != null && digitalSignatureContent.Render != RenderSignature.TextWithNoImage)
                {
                    rectITS = new Rectangle(0, 0, appearanceITS.Image.Width, appearanceITS.Image.Height);
                }
                else
                {
                    rectITS = new Rectangle(0, 0, 100, 50);
                }

                Rectangle rectPageITS = readerITS.GetPageSize(digitalSignatureContent.PageNumber);
                float x = 0;
                float y = 0;
                // Without a Position, the field's lower-left corner sits at (0, 0).
                if (digitalSignatureContent.Position != null)
                {
                    x = (float)digitalSignatureContent.Position.Value.X;
                    // A negative coordinate becomes 0, and one beyond the page edge moves the box
                    // so that it ends at that edge.
                    if (digitalSignatureContent.Position.Value.X < 0)
                    {
                        x = 0;
                    }
                    else if (digitalSignatureContent.Position.Value.X > rectPageITS.Width)
                    {
                        x = rectPageITS.Width - rectITS.Width;
                    }
                    y = (float)digitalSignatureContent.Position.Value.Y;
                    if (digitalSignatureContent.Position.Value.Y < 0)
                    {
                        y = 0;
                    }
                    else if (digitalSignatureContent.Position.Value.Y > rectPageITS.Height)
                    {
                        y = rectPageITS.Height - rectITS.Height;
                    }
                    
                    // The box is then shrunk to fit the page. On a 595-wide page, a 200-wide box
                    // at X 500 stays at 500 and is cut to 95 wide, while X 700 moves it to 395 at
                    // full width.
                    if (x + rectITS.Width > rectPageITS.Width)
                    {
                        rectITS = new Rectangle(0f, 0f, rectPageITS.Width - x, rectITS.Height);
                    }
                    if (y + rectITS.Height > rectPageITS.Height)
                    {
                        rectITS = new Rectangle(0f, 0f, rectITS.Width, rectPageITS.Height - y);
                    }
                }
                // Converts the size into absolute coordinates, from (x, y) to (x + width, y +
                // height).
                rectITS = new Rectangle(x, y, rectITS.Width + x, rectITS.Height + y);
                
                // A null field name makes iTextSharp create a new signature field on the chosen
                // page.
                appearanceITS.SetVisibleSignature(rectITS, digitalSignatureContent.PageNumber, null);
            }
        }

        /// <summary>
        /// Accepts hash names with or without a hyphen. Unknown names give null, which the
        /// context's GetHashAlgorithm later treats as SHA1.
        /// </summary>
        private static AlgorithmId? LoadHashAlgorithm(string algorithmId)
        {
            AlgorithmId? result = null;
            switch (algorithmId) {
                case "SHA-1":
                case "SHA1":
                    result = AlgorithmId.RsaSha1;
                    break;
                case "SHA-256":
                case "SHA256":
                    result = AlgorithmId.RsaSha256;
                    break;
                case "SHA-384":
                case "SHA384":
                    result = AlgorithmId.RsaSha384;
                    break;
                case "SHA-512":
                case "SHA512":
                    result = AlgorithmId.RsaSha512;
                    break;
                default:
                    break;            
            }
            return result;
        }
        
        #endregion
    }
}
