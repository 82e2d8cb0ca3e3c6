/*
 * Serializes report components into an empty, seekable stream as a binary tree. The stream starts
 * with the "TPF0" signature. Each component then gets a length-prefixed type and name, its typed
 * properties, and zero bytes that close its property list and later its child level. The caller
 * fills Component, ComponentProperties and ComponentNodeLevel, then calls WriteNextComponent,
 * which compares the new level with the level of the previous call to decide how many open nodes
 * to close first. Each property is a length-prefixed key, a type byte and a payload whose header
 * width comes from NativeReportReader.LengthPropertyType, with lists and collections written
 * recursively and ended by a zero byte. Dispose writes the closing bytes still owed for every open
 * level, so it must run after the last component.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

namespace Lanlavik.Reporting.Data.NativeReport {
		internal class NativeReportWriter: IDisposable {

				#region Properties
				/// <summary>
				/// Gets the base stream.
				/// </summary>
				/// <value>The base stream.</value>
				public Stream BaseStream {
						get;
						private set;
				}

				/// <summary>
				/// Informations du composant à écrire.
				/// </summary>
				public NativeReportComponent Component {
						get;
						set;
				}

				/// <summary>
				/// Dictionnaire des propriétés du composant à écrire.
				/// </summary>
				public Dictionary<String, ComponentValue> ComponentProperties {
						get;
						set;
				}

				/// <summary>
				/// Niveau avant la prochaine écriture.
				/// </summary>
				public Int32 ComponentNodeLevel {
						get;
						set;
				}
				#endregion Properties

				#region Attributes
				/// <summary>
				/// Level of the last component handled. It starts at 1 so the first component is
				/// never preceded by closing bytes, and the next call compares it with
				/// ComponentNodeLevel.
				/// </summary>
				private int _currentNodeLevel;
				#endregion Attributes

				#region Constructors
				/// <summary>
				/// Constructeur d'une instance de 'NativeReportWriter'.
				/// Le 'stream' est où l'on écrit les informations du composant.
				/// </summary>
				/// <param name="stream">Flux vers une destination de sauvegarde</param>
				public NativeReportWriter(Stream stream) {
						// The stream must be empty because the signature is written only while the
						// position is below 3, and Collection values seek back into bytes already
						// written.
						if( null == stream || 0 < stream.Length || !stream.CanWrite || !stream.CanSeek )
								throw new ArgumentException("stream is null or not empty or can\'t write or can\'t seek.");
						stream.Position = 0;
						BaseStream = stream;
						Component = null;
						ComponentProperties = null;
						_currentNodeLevel = 1;
				}
				#endregion Constructors

				#region Methods
				/// <summary>
				/// Writes the next component.
				/// </summary>
				/// <returns>true if a component was written.</returns>
				public Boolean WriteNextComponent() {
						Boolean write = false;

						// The signature is written only on a fresh stream. After the first call
						// the position is at least 4, so later calls skip it.
						if(	BaseStream.Position < ( "TPF0".Length  - 1 )
						&&	!WriteSignature()
						) {
								throw new ReportingDataException("Misreading of the signature.");
						}

            // Closes each open node at the new level or deeper, but never level 1. For example, a
            // last level of 3 and a new level of 2 writes two zero bytes (3 to 2, 2 to 1), so the
            // new component becomes a child of the level-1 node. A deeper new level writes none
            // and nests the component under the previous one.
            while( _currentNodeLevel >= ComponentNodeLevel && _currentNodeLevel > 1 ) {
								WriteEnd();
								--_currentNodeLevel;
						}

						// When either value is null, only the level bookkeeping below runs, so a
						// call can close levels without writing a component.
						if( null != Component && null != ComponentProperties ) {
								Int32 sizeWrited;
								String type = Component.TypeAsString;
								// WriteLV reports -1 for an empty string, so an empty type or name
								// throws here.
								WriteLV(type, out sizeWrited);
								if( 0 > sizeWrited ) {
										throw new ReportingDataException("Miswriting of the type of object.");
								}

								String name = Component.Name;
								WriteLV(name, out sizeWrited);
								if( 0 > sizeWrited ) {
										throw new ReportingDataException("MisWriting of the name of object.");
								}

								write = true;

								// Properties are written in the dictionary's enumeration order.
								foreach(KeyValuePair<String, ComponentValue> keyValuePair in ComponentProperties) {
										if( !WriteNextProperty( keyValuePair ) ) {
												throw new ReportingDataException("MisWriting of a property of object.");
										}
								}
								
								// This zero byte ends the property list. The node's child list
								// stays open until a later call or Dispose closes it.
								WriteEnd();

								// Cleared so that a repeated call without new values writes no
								// second copy.
								Component = null;
								ComponentProperties = null;
						}
						// Stored even when nothing was written, so the next call measures its
						// closing bytes from this level.
						_currentNodeLevel = ComponentNodeLevel;

						return write;
				}

				/// <summary>
				/// Estimates the bytes WriteNextProperty produces for one property: the key's
				/// length byte, the key characters (low 8 bits of the count), the type byte and the
				/// table width for the value type. Variable contents such as string bytes are not
				/// added. For example, key "Left" gives 1 + 4 + 1 plus the table entry for its
				/// type.
				/// </summary>
				private static Int32 LengthForWriteNextProperty(KeyValuePair<String, ComponentValue> keyValuePair) {
						Int32 totalLength = 1; // +1, Nameof.Length
						Int32 keyLength = keyValuePair.Key.Length & 0xFF; // +keyValuePair.Key.Length
						Int32 sizeWrited = 1; // +1, Node Type : [Byte]
						keyLength += NativeReportReader.LengthPropertyType[( int )( Byte )keyValuePair.Value.ValueType];
						return totalLength + sizeWrited + keyLength;
				}

				private Boolean WriteNextProperty(KeyValuePair<String, ComponentValue> keyValuePair) {
						Int32 sizeWrited;
						WriteLV(keyValuePair.Key, out sizeWrited);
						if( sizeWrited < 1 ) {	// Size of 'type', equal to 1.
								return false;
						}

						Int32 componentSizeWrited;
						// The flag returned by WriteTLV is discarded, and only the size output
						// decides success here.
						WriteTLV(keyValuePair.Value, out componentSizeWrited);
						if ( componentSizeWrited < 1 ) {	// Size of [type,size,value].
								return false;
						}
						return true;
				}

				[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
				[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
				private Boolean WriteTLV(ComponentValue componentValue, out Int32 sizeWrited) {
						Int32 size = 1;
						// The type byte is the enum value cast to byte, and that same byte indexes
						// LengthPropertyType below.
						Byte[] byteType = new Byte[2] { ( Byte )componentValue.ValueType, 0 };
						Int64 offset = BaseStream.Position;
						// Type.
						BaseStream.Write(byteType, 0, size);
						sizeWrited = (Int32)(BaseStream.Position - offset);
						if(	sizeWrited != 1 ) {
								sizeWrited = -1;
								return false;
						}
						// Fixed header width for this type taken from the reader's table, so
						// writer and reader agree on field sizes. The bytes buffer is allocated
						// from it.
						size = NativeReportReader.LengthPropertyType[( int )byteType[0]];
						Byte[] bytes			= new Byte[size];
						SByte sbyteValue		= 0;
						Int16 shortValue		= 0;
						Int32 intValue			= 0;
						Int64 longValue			= 0;
						Double doubleValue		= 0;
						String stringValue		= string.Empty;

						offset = BaseStream.Position;
						
						switch( componentValue.ValueType ) {
								case ValuePropertyType.Int8:
										// Value must be a boxed Int32, because unboxing to Int32
										// throws InvalidCastException for any other boxed type. It
										// is then narrowed to one byte.
										sbyteValue = ( SByte )( Int32 )componentValue.Value;
										bytes[0] = ( Byte )sbyteValue;
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if( sizeWrited != size ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Int16:
										shortValue = ( Int16 )( Int32 )componentValue.Value;
										// Little-endian: 0x1234 is written as 34 then 12.
										bytes[0] = ( Byte )( shortValue & 0xFF );
										bytes[1] = ( Byte )( ( shortValue >> 08 ) & 0xFF );
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if( sizeWrited != size ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Int32:
										intValue = ( Int32 )componentValue.Value;
										// Writes the low byte first for each of the size bytes.
										for( int byteIndex = 0; byteIndex < size; ++byteIndex ) {
												bytes[byteIndex] = ( Byte )( ( intValue >> ( byteIndex * 8 ) ) & 0xFF );
										}
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if( sizeWrited != size ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Currency:
								case ValuePropertyType.Int64:
										// Both types expect a boxed Double that is scaled by 10000
										// and truncated. For example, 1.5 becomes 15000 (0x3A98),
										// written as 98 3A followed by zero bytes.
										longValue = ( Int64 )( ( Double )componentValue.Value * 10000d );
										for( int byteIndex = 0; byteIndex < size; ++byteIndex ) {
												bytes[byteIndex] = ( Byte )( ( longValue >> ( byteIndex * 8 ) ) & 0xFF );
										}
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if( sizeWrited != size ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Single:
										doubleValue = ( Double )componentValue.Value;
										// The Double is narrowed to float before conversion.
										Lanlavik.I3EConverter.I3ESingleToBytes((float)doubleValue, bytes);
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if( sizeWrited != size ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Date:
										doubleValue = ( Double )componentValue.Value;
										Lanlavik.I3EConverter.I3EDoubleToBytes(doubleValue, bytes);
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if( sizeWrited != size ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Extended:
										doubleValue = (Double) componentValue.Value;
										Lanlavik.I3EConverter.I3EExtendedToBytes (doubleValue, bytes);
										BaseStream.Write (bytes, 0, size);
										sizeWrited = (Int32) (BaseStream.Position - offset);
										if (sizeWrited != size) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.String:
								case ValuePropertyType.Ident:
										stringValue = componentValue.Value as String;
										// The prefix holds the low 8 bits of the character count,
										// while the payload is the whole Encoding.Default byte
										// array.
										bytes[0] = (Byte)(stringValue.Length & 0xFF);
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if(	sizeWrited != size) {
												sizeWrited = -1;
												return false;
										}
										offset = BaseStream.Position;
										Byte[] bytesOfString = Encoding.Default.GetBytes(stringValue);
										BaseStream.Write(bytesOfString, 0, bytesOfString.Length);
										sizeWrited = (Int32)( BaseStream.Position - offset );
										if(	sizeWrited != bytesOfString.Length ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.LString:
								case ValuePropertyType.WString:
								case ValuePropertyType.Utf8String:
										stringValue = componentValue.Value as String;
										// UTF-8 and LString prefixes hold the encoded byte count.
										// WString holds the character count and doubles it below
										// for UTF-16 bytes, so "ab" gets prefix 2 and 4 payload
										// bytes.
										Int32 sizeOfString = stringValue.Length;
										Byte[] bytesOfStringValue = null;
										if(	componentValue.ValueType == ValuePropertyType.Utf8String ) {
												bytesOfStringValue = Encoding.UTF8.GetBytes(stringValue);
												sizeOfString = bytesOfStringValue.Length;
										}
										else {
												if(	componentValue.ValueType == ValuePropertyType.WString ) {
														bytesOfStringValue = Encoding.Unicode.GetBytes(stringValue);
												}
												else {
														bytesOfStringValue = Encoding.Default.GetBytes(stringValue);
														sizeOfString = bytesOfStringValue.Length;
												}
										}

										// Four-byte little-endian length prefix.
										bytes[0] = (Byte)( sizeOfString & 0xFF );
										bytes[1] = (Byte)( ( sizeOfString >> 8 & 0xFF ) );
										bytes[2] = (Byte)( (sizeOfString >> 16 & 0xFF ) );
										bytes[3] = (Byte)( sizeOfString >> 24 & 0xFF );
										BaseStream.Write(bytes, 0, size);
										sizeWrited = (Int32)( BaseStream.Position - offset );
										if( sizeWrited != size ) {
												sizeWrited = -1;
												return false;
										}
										if( componentValue.ValueType == ValuePropertyType.WString ) {
												sizeOfString = sizeOfString * 2;
										}
										offset = BaseStream.Position;
										BaseStream.Write(bytesOfStringValue, 0, sizeOfString );
										sizeWrited = (Int32)( BaseStream.Position - offset );
										if( sizeWrited != sizeOfString ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Set:
										// Each item is written as one length byte and its
										// Default-encoded bytes, and a zero byte ends the set, so
										// a null or empty set is just that terminator.
										List<String> _setOfValues = componentValue.Value as List<String>;
										if( null != _setOfValues && 0 < _setOfValues.Count ) {
												foreach( String _item in _setOfValues ) {
														offset = BaseStream.Position;
														bytes[0] = ( Byte )_item.Length;
														BaseStream.Write(bytes, 0, 1);
														sizeWrited = (Int32)(BaseStream.Position - offset);
														if(	sizeWrited != 1 ) {
																sizeWrited = -1;
																return false;
														}
														offset = BaseStream.Position;
														Byte[] bytesOfItem = Encoding.Default.GetBytes(_item);
														BaseStream.Write(bytesOfItem, 0, _item.Length);
														sizeWrited = (Int32)( BaseStream.Position - offset );
														if(	sizeWrited != _item.Length ) {
																sizeWrited = -1;
																return false;
														}
												}
										}
										offset = BaseStream.Position;
										bytes[0] = 0;
										BaseStream.Write(bytes, 0, 1);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if(	sizeWrited != 1 ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Collection:
										// Remembers the byte just before the current position,
										// which is the type byte just written. After the rows it
										// is overwritten with the span length.
										Int64 tailPosition = ( BaseStream.Position - 1 );
										Boolean isFirst = true;
										List<Object> _listOfRows = componentValue.Value as List<Object>;
										if( null != _listOfRows && 0 < _listOfRows.Count ) {
												foreach( Object _object in _listOfRows ) {
														Dictionary<String, ComponentValue> _dictionary = _object as Dictionary<String, ComponentValue>;
														Int32 lengthOfRow = 0;
														foreach( KeyValuePair<String, ComponentValue> _kvpProperty in _dictionary ) {
																lengthOfRow += LengthForWriteNextProperty(_kvpProperty);
														}
														bytes[0] = ( Byte )( lengthOfRow & 0xFF );
														// Each row except the first is preceded by its
														// estimated length from LengthForWriteNextProperty,
														// as one byte.
														if(	!isFirst ) {
																offset = BaseStream.Position;
																BaseStream.Write(bytes, 0, 1);
																sizeWrited = (Int32)(BaseStream.Position - offset);
																if(	sizeWrited != 1 ) {
																		sizeWrited = -1;
																		return false;
																}
														}
														if( null != _dictionary && 0 < _dictionary.Count ) {
																foreach( KeyValuePair<String, ComponentValue> _kvpRows in _dictionary ) {
																		if(	!WriteNextProperty( _kvpRows ) ) {
																				return false;
																		}
																}
														}
														isFirst = false;
												}
										}
										offset = BaseStream.Position;
										bytes[0] = 0;
										BaseStream.Write(bytes, 0, 1);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if(	sizeWrited != 1 ) {
												sizeWrited = -1;
												return false;
										}
										// Low 8 bits of the distance from the remembered byte to
										// the end. For example, 19 row bytes plus the terminator
										// give 21.
										bytes[0] = ( Byte )( ( BaseStream.Position - tailPosition ) & 0xFF );
										// Seeks back to write that byte. The stream is then put
										// back at the end of the data.
										Int64 endPosition = BaseStream.Position;
										// This relative seek lands on tailPosition. Restoring
										// endPosition afterwards lets later writes append after
										// the collection.
										BaseStream.Seek(tailPosition - BaseStream.Position, SeekOrigin.Current);
										BaseStream.Write(bytes, 0, 1);
										BaseStream.Position = endPosition;
										break;

								case ValuePropertyType.List:
										// Each item is written as a full nested type and value by
										// recursion, then a zero byte ends the list.
										List<ComponentValue> _listOfValues = componentValue.Value as List<ComponentValue>;
										if( null != _listOfValues && 0 < _listOfValues.Count ) {
												foreach( Object _itemValue in _listOfValues ) {
														Int32 itemSizeWrited;
														if(	!WriteTLV( _itemValue as ComponentValue, out itemSizeWrited ) ) {
																return false;
														}
												}
										}
										offset = BaseStream.Position;
										bytes[0] = 0;
										BaseStream.Write(bytes, 0, 1);
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if(	sizeWrited != 1 ) {
												sizeWrited = -1;
												return false;
										}
										break;

								case ValuePropertyType.Binary:
										Byte [] bytesImage = (Byte []) componentValue.Value;
										// Null or empty data writes neither a length nor a
										// payload, leaving only the type byte.
										if( null == bytesImage || 0 >= bytesImage.Length ) {
												break;
										}
										Int32 imageSize = bytesImage.Length;
										// Four-byte little-endian length, so 300 bytes gives 2C 01
										// 00 00. The check below expects size plus data to equal
										// length plus 4.
										bytes[0] = ( Byte )( imageSize & 0xFF );
										bytes[1] = ( Byte )( ( imageSize >> 8 ) & 0xFF );
										bytes[2] = ( Byte )( ( imageSize >> 16 ) & 0xFF );
										bytes[3] = ( Byte )( ( imageSize >> 24 ) & 0xFF );
										BaseStream.Write(bytes, 0, size);
										BaseStream.Write(bytesImage, 0, bytesImage.Length );
										sizeWrited = (Int32)(BaseStream.Position - offset);
										if(	sizeWrited != ( bytesImage.Length + 4 ) ) {
												sizeWrited = -1;
												return false;
										}
										break;

								// Only the type byte is written.
								case ValuePropertyType.Null:
										// Nothing to do.
										break;
						}
						return true;
				}

				/// <summary>
				/// Write End of object.
				/// </summary>
				/// <returns>True if succeeded.</returns>
				private Boolean WriteEnd() {
						// Writes a single zero byte. Every caller in this class ignores the
						// result.
						Byte[] bytes = new Byte[2] { 0, 0 };
						Int64 offset = BaseStream.Position;
						BaseStream.Write(bytes, 0, 1 );
						Int32 sizeWrited = (Int32)(BaseStream.Position - offset);
						if( sizeWrited != 1 ) {
								sizeWrited = -1;
								return false;
						}
						return true;
				}

				/// <summary>
				/// Writes one length byte (low 8 bits of the character count), then that many bytes
				/// from the UTF-8 encoding. For "Label1" this is 06 followed by six bytes. On
				/// success sizeWrited counts only the value bytes.
				/// </summary>
				private Boolean WriteLV(String value, out Int32 sizeWrited) {
						sizeWrited = -1;
						Int32 valueSize = value.Length;
						if( 0 >= valueSize ) {
								return false;
						}
						Byte[]		lengthBytes		= new Byte[2] { ( Byte )( valueSize & 0xFF ), 0 };
						Int32 length = 1;
						Int64 offset = BaseStream.Position;
						BaseStream.Write(lengthBytes, 0, length );
						sizeWrited = (Int32)(BaseStream.Position - offset);
						if( sizeWrited != length  ) {
								sizeWrited = -1;
								return false;
						}
						// Attribut.
						Byte[] valueBytes = Encoding.UTF8.GetBytes(value);
						// Skips the prefix byte so that the second measurement counts only the
						// value bytes.
						offset += 1;
						BaseStream.Write(valueBytes, 0, valueSize );
						sizeWrited = (Int32)(BaseStream.Position - offset);
						if( sizeWrited != valueSize ) {
								sizeWrited = -1;
								return false;
						}
						return true;
				}

        private Boolean WriteSignature() {
            Int32 sizeWrited = 0;
            // Four raw bytes with no length prefix, checked against the string's length.
            if(!WriteFixLengthV("TPF0", out sizeWrited) || sizeWrited != "TPF0".Length) {
                return false;
            }

            return true;
        }

				/// <summary>
				/// Write 'value' without size.
				/// </summary>
				/// <param name="value">value writing.</param>
				/// <param name="sizeWrited">Size of the writed value.</param>
				/// <returns>true if succeeded.</returns>
				private Boolean WriteFixLengthV(String value, out Int32 sizeWrited) {
						sizeWrited = 0;
						Int32 valueSize = value.Length;
						if( 0 >= valueSize ) {
								return false;
						}
						// Writes valueSize bytes from the UTF-8 buffer, that is, as many bytes as
						// the string has characters.
						Byte[] valueBytes = Encoding.UTF8.GetBytes(value);
						Int64 offset = BaseStream.Position;
						BaseStream.Write(valueBytes, 0, valueSize);
						sizeWrited = (Int32)(BaseStream.Position - offset);
						if( sizeWrited != valueSize ) {
								return false;
						}

						return true;
				}

				#region IDisposable Membres

				/// <summary>
				/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
				/// </summary>
				public void Dispose() {
						// Writes one zero byte per open level down to and including level 1, which
						// closes the root's child list, and leaves the stream open. The level ends
						// at 0, so a second call writes nothing.
						while( _currentNodeLevel >= 1 ) {
								WriteEnd();
								--_currentNodeLevel;
						}
				}
				#endregion IDisposable Membres
				#endregion Methods
		}
}
