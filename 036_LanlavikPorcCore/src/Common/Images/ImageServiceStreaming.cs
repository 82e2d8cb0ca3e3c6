/*
 * Exposes the image DAL as streaming service operations. Each call rejects a null parameter, takes
 * the domain id from the current ServiceContext rather than from the request, calls the matching
 * ImageDal method and merges the returned BusinessResult into a fresh response.
 */
using System;
using System.Drawing;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Porc.Core.Common.Images;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Images
{
	/// <summary>
	/// Implémente l'interface IImageServiceStreaming
	/// </summary>
	public class ImageServiceStreaming : ServiceBase, IImageServiceStreaming
	{
		#region Méthodes
		#region services

		/// <summary>
		/// Ajout d'une image
		/// </summary>
		/// <param name="image">Informations sur l'image</param>
		/// <returns>Generic Response</returns>
		public ResponseBase AddImage(ImageStreamParameter image)
		{
			// A null parameter throws before any database work starts.
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			ResponseBase response = new ResponseBase();
			// The response gets its own result, and the DAL outcome, including any errors, is
			// merged into it.
			response.Br = new BusinessResult();

			// The domain always comes from the current service context, so a caller can reach only
			// rows of that domain.
			response.Br.Merge(ImageDal.AddImage(ServiceContext.Current.DomainId, image.ImageId, image.InStream));

			return response;
		}

		/// <summary>
		/// Mise à jour d'une image
		/// </summary>
		/// <param name="image">Informations sur l'image</param>
		/// <returns>Generic Response</returns>
		public ResponseBase UpdateImage(ImageStreamParameter image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			ResponseBase response = new ResponseBase();
			response.Br = new BusinessResult();

			response.Br.Merge(ImageDal.UpdateImage(ServiceContext.Current.DomainId, image.ImageId, image.InStream));

			return response;
		}

		/// <summary>
		/// Chargement d'une image
		/// </summary>
		/// <param name="image">Informations sur l'image</param>
		/// <returns>Image block</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "La ressource de type ImageStreamResponse ne peut être libérée car elle est renvoyée en retour de la méthode")]
		public ImageStreamResponse LoadImage(ImageParameter image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			// Valeur de retour
			ImageStreamResponse response = new ImageStreamResponse();
			response.Br = new BusinessResult();

			// The DAL result is kept so that its error state can be merged and its stream read
			// afterwards.
			BusinessResult<Stream> streamResult = ImageDal.LoadImage(ServiceContext.Current.DomainId, image.ImageId);
			response.Br.Merge(streamResult);
			Stream imageStream = streamResult.Value;

			// Stream is set only on success with data present; a missing image leaves it null
			// while Br still reports success.
			if (response.Br.IsSuccess && imageStream != null)
			{
				// Rewinding makes the consumer read from the first byte; the stream is handed over
				// and is not disposed here.
				imageStream.Seek(0, SeekOrigin.Begin);

				response.Stream = imageStream;
			}

			return response;
		}

		/// <summary>
		/// Suppression d'une image
		/// </summary>
		/// <param name="image">Informations sur l'image</param>
		/// <returns>Generic Response</returns>
		public ResponseBase DeleteImage(ImageParameter image)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image");
			}

			ResponseBase response = new ResponseBase();
			response.Br = new BusinessResult();

			response.Br.Merge(ImageDal.DeleteImage(ServiceContext.Current.DomainId, image.ImageId));

			return response;
		}
		#endregion
		#endregion
	}
}
