/*
 * Stand-in for the script engine of Photoshop, Illustrator, After Effects (AfterFX) and InDesign,
 * and for XD's plugin loading. appstub.c runs it as `node runner.js <AppName> [-r] <script>` when
 * the application is given a script.
 *
 * The application's open document is the JSON file <AppName>.json in the folder named by the
 * environment variable GARRATEC_STANDIN_DOCS (no file: no document is open). The script runs in a
 * vm context holding only the objects the scripts use, then the document is written back.
 * Document shapes:
 *   Photoshop   {"activeLayer":"<name>","layers":[{"name","textItem":{"font","contents"}}
 *               | {"name"} (not text) | {"name","layers":[...]} (layer set)]}
 *   Illustrator {"textFrames":[{"textSelection":[{"contents","textFont":"<PostScript name>"}]}]};
 *               the application's fonts are the installed ones (fc-list)
 *   AfterFX     {"activeItem":{"name","layers":[{"name","selected","sourceText":{"text","font"}}]}}
 *   InDesign    {"selection":[{"texts":[{"contents","appliedFont":"<family>\t<style>"}]}]}
 *   XD          loads the plugin (compiles it) and keeps it as XD.plugin.js beside the documents.
 */
'use strict';
const fs = require('fs'), path = require('path'), vm = require('vm'), cp = require('child_process');

// A backslash path from the code is a Windows path.
const winPath = p => String(p).replace(/\\/g, '/');
const [appName, ...args] = process.argv.slice(2);
const scriptPath = winPath(args[args.length - 1]);
const docsDir = process.env.GARRATEC_STANDIN_DOCS;
if (!docsDir) {
  console.error('GARRATEC_STANDIN_DOCS is not set');
  process.exit(2);
}
const docPath = path.join(docsDir, appName + '.json');
const doc = fs.existsSync(docPath) ? JSON.parse(fs.readFileSync(docPath, 'utf8')) : null;
const source = fs.readFileSync(scriptPath, 'utf8').replace(/^\uFEFF/, '');
const fail = message => { throw new Error(message); };

// ExtendScript's File, as far as the scripts use it.
function File(p) {
  if (!(this instanceof File)) return new File(p);
  this.fsName = winPath(p);
  this.encoding = 'UTF8';
}
Object.defineProperty(File.prototype, 'exists', { get() { return fs.existsSync(this.fsName); } });
File.prototype.remove = function () { try { fs.unlinkSync(this.fsName); return true; } catch (e) { return false; } };
File.prototype.open = function (mode) {
  this.text = mode === 'w' || !this.exists ? '' : fs.readFileSync(this.fsName, 'utf8');
  this.pos = mode === 'a' ? this.text.length : 0;
  return true;
};
File.prototype.write = function (...parts) {
  const s = parts.join('');
  this.text = this.text.slice(0, this.pos) + s + this.text.slice(this.pos + s.length);
  this.pos += s.length;
  return true;
};
File.prototype.writeln = function (...parts) { return this.write(...parts, '\n'); };
File.prototype.close = function () { fs.writeFileSync(this.fsName, this.text); return true; };

// app.documents and app.activeDocument over the one open document, if any.
const documents = d => ({
  documents: d ? [d] : [],
  get activeDocument() { return d || fail('There is no open document'); },
});

const apps = {
  Photoshop() {
    const LayerKind = { NORMAL: 'NORMAL', TEXT: 'TEXT' };
    const all = [];
    const walk = layers => layers.forEach(layer => {
      all.push(layer);
      Object.defineProperties(layer, {
        typename: { get: () => (layer.layers ? 'LayerSet' : 'ArtLayer') },
        kind: { get: () => (layer.layers ? undefined : layer.textItem ? LayerKind.TEXT : LayerKind.NORMAL) },
      });
      if (layer.layers) walk(layer.layers);
    });
    let psDoc = null;
    if (doc) {
      walk(doc.layers);
      psDoc = { layers: doc.layers, get activeLayer() { return all.find(l => l.name === doc.activeLayer); } };
    }
    return { app: documents(psDoc), File, LayerKind };
  },

  Illustrator() {
    const fonts = cp.execFileSync('fc-list', ['--format', '%{postscriptname}\t%{family[0]}\t%{style[0]}\n'], { encoding: 'utf8' })
      .split('\n').filter(Boolean).map(line => {
        const [name, family, style] = line.split('\t');
        return { name, family, style };
      });
    // Fonts are found by index or by name; an unknown name throws, as the application's does.
    const textFonts = new Proxy(fonts, {
      get: (t, k) => (k in t ? t[k] : typeof k === 'string' ? t.find(f => f.name === k) || fail('No such element') : undefined),
    });
    const range = r => ({
      get contents() { return r.contents; },
      get textFont() { return fonts.find(f => f.name === r.textFont); },
      set textFont(font) { r.textFont = font.name; },
    });
    const aiDoc = doc && { textFrames: doc.textFrames.map(f => ({ textSelection: (f.textSelection || []).map(range) })) };
    const preferences = {};
    const app = Object.assign(documents(aiDoc), {
      textFonts,
      preferences: { setBooleanPreference: (key, value) => { preferences[key] = value; } },
    });
    return { app, File };
  },

  AfterFX() {
    function TextLayer(layer) {
      this.name = layer.name;
      this.property = name => (name !== 'Source Text' ? null : {
        get value() { return Object.assign({}, layer.sourceText); },
        setValue(textDocument) { Object.assign(layer.sourceText, { text: textDocument.text, font: textDocument.font }); },
      });
    }
    function CompItem(item) {
      this.name = item.name;
      this.selectedLayers = item.layers.filter(l => l.selected).map(l => (l.sourceText ? new TextLayer(l) : { name: l.name }));
    }
    const item = doc && doc.activeItem;
    const activeItem = item ? (item.layers ? new CompItem(item) : { name: item.name }) : null;
    return { app: { project: { activeItem } }, File, CompItem, TextLayer };
  },

  InDesign() {
    const selection = doc ? doc.selection.map(s => ({ texts: { length: s.texts.length, item: i => s.texts[i] } })) : [];
    return { app: Object.assign(documents(doc), { selection }), File };
  },

  XD() {
    new vm.Script(source, { filename: scriptPath });
    fs.copyFileSync(scriptPath, path.join(docsDir, 'XD.plugin.js'));
    return null;
  },
};

if (!apps[appName]) {
  console.error('no script engine for ' + appName);
  process.exit(2);
}
const globals = apps[appName]();
if (globals) {
  try {
    vm.runInContext(source, vm.createContext(globals), { filename: scriptPath });
  } finally {
    if (doc) fs.writeFileSync(docPath, JSON.stringify(doc, null, 2));
  }
}
