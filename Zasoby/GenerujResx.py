#!/usr/bin/env python3
# Generates src/Resources.resx for Zasoby.Properties.Resources from the properties of the class
# (src/*.cs): every Bitmap/Icon/stream property gets a ResXFileRef entry under the name its getter
# asks the ResourceManager for. The tree ships no images, so each entry points at a blank
# placeholder: the shared ../Resources/placeholder.png / placeholder.ico, and for the sound a tiny
# silent WAV written beside this script (Resources/Alarm.wav).
# Run from anywhere: python3 Zasoby/GenerujResx.py
import glob, os, re, struct

TU = os.path.dirname(os.path.abspath(__file__))
DRAWING = 'System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a'
TYPY = {
    'Bitmap': ('../../Resources/placeholder.png', 'System.Drawing.Bitmap, ' + DRAWING),
    'Icon': ('../../Resources/placeholder.ico', 'System.Drawing.Icon, ' + DRAWING),
    'UnmanagedMemoryStream': ('../Resources/{0}.wav', 'System.IO.MemoryStream, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'),
}

def wav(sciezka):
    # 8 kHz, 8-bit mono PCM, 0.1 s of silence (128 is the 8-bit zero level).
    dane = bytes([128]) * 800
    with open(sciezka, 'wb') as f:
        f.write(b'RIFF' + struct.pack('<I', 36 + len(dane)) + b'WAVE')
        f.write(b'fmt ' + struct.pack('<IHHIIHH', 16, 1, 1, 8000, 8000, 1, 8))
        f.write(b'data' + struct.pack('<I', len(dane)) + dane)

wpisy = {}
wzor = re.compile(r'public static (?:global::)?System\.(?:Drawing|IO)\.(\w+) \w+ \{\s*get \{.*?ResourceManager\.Get(?:Object|Stream)\("(\w+)"', re.S)
for plik in sorted(glob.glob(os.path.join(TU, 'src', '*.cs'))):
    for typ, nazwa in wzor.findall(open(plik, encoding='utf-8-sig').read()):
        wpisy[nazwa] = typ

linie = ['<?xml version="1.0" encoding="utf-8"?>', '<root>',
         '  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>',
         '  <resheader name="version"><value>2.0</value></resheader>',
         '  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>',
         '  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>',
         '  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />']
for nazwa in sorted(wpisy):
    sciezka, typ = TYPY[wpisy[nazwa]]
    if wpisy[nazwa] == 'UnmanagedMemoryStream':
        wav(os.path.join(TU, 'Resources', nazwa + '.wav'))
        sciezka = sciezka.format(nazwa)
    linie.append('  <data name="%s" type="System.Resources.ResXFileRef, System.Windows.Forms"><value>%s;%s</value></data>' % (nazwa, sciezka, typ))
linie.append('</root>')
with open(os.path.join(TU, 'src', 'Resources.resx'), 'w', encoding='utf-8', newline='\r\n') as f:
    f.write('\n'.join(linie) + '\n')
print(len(wpisy), 'entries')
