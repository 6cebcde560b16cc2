// Stand-in for a MongoDB server, used by the tests and the example in place of a real MongoDB.
// It keeps everything in memory and speaks just enough of the wire protocol for
// MongoDB.Driver 2.30: the legacy OP_QUERY handshake (isMaster) and OP_MSG commands.
// BSON encoding is done by the `bson` package; queries and aggregation by `mingo`.
// Usage: node stubs/mongo/server.js [PORT]   (listens on 127.0.0.1, default port 27017)
'use strict';
const net = require('net');
const { serialize, deserialize, ObjectId, Binary, Int32, Double, Long, BSONRegExp, EJSON } = require('bson');
const { aggregate } = require('mingo');

const OP_REPLY = 1, OP_QUERY = 2004, OP_MSG = 2013;
const collections = new Map(); // "db.coll" -> { ns, docs: [typed BSON documents, insertion order], ids: Set of _id keys }
let lastRequestId = 0, lastConnectionId = 0;

// ---- Values: documents are stored "typed" (Int32/Long/Double/Decimal128 objects, as decoded with
// promoteValues: false) so they go back out with the types they came in with. mingo works on a
// "plain" copy where numbers are JS numbers and Binary values compare by their bytes.
class BinKey { // Binary (e.g. a GUID) in plain form: mingo compares and hashes it by `key`/toString()
  constructor(bin) {
    Object.defineProperty(this, 'bin', { value: bin }); // not enumerable: mingo looks at `key` only
    this.key = bin.sub_type + ':' + Binary.prototype.toString.call(bin, 'hex');
  }
  toString() { return this.key; }
}
const isPlainObject = (v) => v !== null && typeof v === 'object' && (v.constructor === Object || Object.getPrototypeOf(v) === null);
const NUMERIC = { Int32: (v) => v.value, Double: (v) => v.value, Long: (v) => v.toNumber(), Decimal128: (v) => Number(v.toString()) };

const TYPED = Symbol('typed'); // on a plain object or array: the typed one it was made from
const remember = (plain, typed) => { plain[TYPED] = typed; return plain; };

function toPlain(v) {
  if (Array.isArray(v)) return remember(v.map(toPlain), v);
  if (v === null || typeof v !== 'object' || v instanceof Date) return v;
  if (NUMERIC[v._bsontype]) return NUMERIC[v._bsontype](v);
  if (v._bsontype === 'Binary') return new BinKey(v);
  if (v._bsontype === 'BSONRegExp') return new RegExp(v.pattern, v.options.replace(/[^imsu]/g, ''));
  if (!isPlainObject(v)) return v; // ObjectId, Timestamp, ...
  const out = {};
  for (const k of Object.keys(v)) out[k] = toPlain(v[k]);
  return remember(out, v);
}

// Back from plain to typed; `hint` is the typed value that was at the same place before, if any.
function toTyped(v, hint = v && v[TYPED]) {
  const hintType = hint && NUMERIC[hint._bsontype] ? hint._bsontype : null;
  if (typeof v === 'number') {
    if (hintType && NUMERIC[hintType](hint) === v) return hint; // unchanged (keeps Long/Decimal precision)
    const isInt = Number.isInteger(v), int32 = isInt && v >= -2147483648 && v <= 2147483647;
    if (isInt && !int32 && Number.isSafeInteger(v)) return Long.fromNumber(v);
    return int32 ? new Int32(v) : new Double(v);
  }
  if (v instanceof BinKey) return v.bin;
  if (v instanceof RegExp) return new BSONRegExp(v.source, v.flags.replace(/[^imsu]/g, '').split('').sort().join(''));
  if (Array.isArray(v)) return v.map((x, i) => toTyped(x, Array.isArray(hint) ? hint[i] : undefined));
  if (!isPlainObject(v)) return v;
  const out = {};
  for (const k of Object.keys(v)) if (v[k] !== undefined) out[k] = toTyped(v[k], isPlainObject(hint) ? hint[k] : undefined);
  return out;
}

const idKey = (id) => (isPlainObject(id) || Array.isArray(id) ? JSON.stringify(id)
  : typeof id + ':' + (id && id.constructor ? id.constructor.name : '') + ':' + (id instanceof Date ? +id : String(id)));

const getColl = (ns) => collections.get(ns) || { ns, docs: [], ids: new Set() }; // stored on first insert

// Documents matching `filter`, at most `limit` (0 = all).
function select(coll, filter, limit) {
  const byPlain = new Map(coll.docs.map((d) => [toPlain(d), d]));
  const pipeline = [{ $match: filter || {} }];
  if (limit) pipeline.push({ $limit: limit });
  return aggregate([...byPlain.keys()], pipeline).map((p) => byPlain.get(p));
}

const idFirst = ({ _id, ...rest }) => (_id === undefined ? rest : { _id, ...rest });

function insertDoc(coll, doc) {
  doc = { _id: doc._id === undefined ? new ObjectId() : doc._id, ...doc }; // _id first, as MongoDB does
  const key = idKey(toPlain(doc._id));
  if (coll.ids.has(key)) return null;
  coll.ids.add(key);
  coll.docs.push(doc);
  collections.set(coll.ns, coll);
  return doc;
}

function replaceDoc(coll, oldDoc, newDoc) { // returns whether anything changed
  coll.docs[coll.docs.indexOf(oldDoc)] = newDoc;
  return !serialize(oldDoc).equals(serialize(newDoc));
}

function removeDocs(coll, docs) {
  const gone = new Set(docs);
  coll.docs = coll.docs.filter((d) => !gone.has(d));
  for (const d of gone) coll.ids.delete(idKey(toPlain(d._id)));
  return gone.size;
}

const commandError = (code, codeName, message) => Object.assign(new Error(message), { code, codeName });
const cursorReply = (ns, docs) => ({ cursor: { firstBatch: docs, id: Long.fromNumber(0), ns }, ok: 1 });
const dupKeyMessage = (ns, id) => `E11000 duplicate key error collection: ${ns} index: _id_ dup key: { _id: ${EJSON.stringify(id)} }`;

// ---- Commands. `cmd` is the typed command (kind-1 sections already merged in), `c` its plain copy.
const commands = {
  hello: (cmd, c, conn) => ({
    helloOk: true, ismaster: true, isWritablePrimary: true, maxBsonObjectSize: 16777216, maxMessageSizeBytes: 48000000,
    maxWriteBatchSize: 100000, localTime: new Date(), connectionId: conn.id, minWireVersion: 0, maxWireVersion: 21, ok: 1,
  }),
  ping: () => ({ ok: 1 }),
  insert: (cmd, c, conn, ns) => {
    const coll = getColl(ns), writeErrors = [];
    let n = 0;
    for (const [index, doc] of (cmd.documents || []).entries()) {
      if (insertDoc(coll, doc)) { n++; continue; }
      writeErrors.push({ index, code: 11000, errmsg: dupKeyMessage(ns, doc._id) });
      if (c.ordered !== false) break;
    }
    return { n, ...(writeErrors.length && { writeErrors }), ok: 1 };
  },
  aggregate: (cmd, c, conn, ns) => {
    const out = aggregate(getColl(ns).docs.map(toPlain), c.pipeline || []);
    return cursorReply(ns, out.map((p) => idFirst(toTyped(p))));
  },
  update: (cmd, c, conn, ns) => {
    const coll = getColl(ns);
    let n = 0, nModified = 0;
    for (const { q, u } of cmd.updates || []) { // a whole replacement document
      for (const doc of select(coll, toPlain(q), 1)) {
        n++;
        if (replaceDoc(coll, doc, idFirst({ ...u, _id: doc._id }))) nModified++;
      }
    }
    return { n, nModified, ok: 1 };
  },
  delete: (cmd, c, conn, ns) => {
    const coll = getColl(ns);
    let n = 0;
    for (const del of c.deletes || []) n += removeDocs(coll, select(coll, del.q, del.limit));
    return { n, ok: 1 };
  },
};
commands.isMaster = commands.ismaster = commands.hello;

function runCommand(cmd, conn) {
  const name = Object.keys(cmd)[0];
  try {
    const handler = commands[name];
    if (!handler) throw commandError(59, 'CommandNotFound', `no such command: '${name}'`);
    const c = toPlain(cmd);
    return handler(cmd, c, conn, c.$db + '.' + c[name]);
  } catch (e) {
    return { ok: 0, errmsg: String(e.message || e), code: e.code || 2, codeName: e.codeName || 'BadValue' };
  }
}

// ---- Wire protocol.
const decode = (buf) => deserialize(buf, { promoteValues: false, bsonRegExp: true });
// A reply may exceed 16 MB, as all results go in firstBatch.
const encode = (doc) => serialize(doc, { minInternalBufferSize: 48000000 });

function header(length, responseTo, opCode) {
  const h = Buffer.alloc(16);
  h.writeInt32LE(length, 0); h.writeInt32LE(++lastRequestId, 4); h.writeInt32LE(responseTo, 8); h.writeInt32LE(opCode, 12);
  return h;
}

function handleMessage(msg, conn) {
  const requestId = msg.readInt32LE(4), opCode = msg.readInt32LE(12);
  if (opCode === OP_QUERY) { // legacy handshake: isMaster on admin.$cmd
    let pos = 20;
    const nameEnd = msg.indexOf(0, pos);
    const db = msg.toString('utf8', pos, nameEnd).split('.')[0];
    pos = nameEnd + 1 + 8; // skip numberToSkip, numberToReturn
    let query = decode(msg.subarray(pos, pos + msg.readInt32LE(pos)));
    if (query.$query) query = query.$query;
    const reply = encode(runCommand({ ...query, $db: db }, conn));
    const body = Buffer.alloc(20);
    body.writeInt32LE(1, 16); // responseFlags 0, cursorId 0, startingFrom 0, numberReturned 1
    return Buffer.concat([header(16 + 20 + reply.length, requestId, OP_REPLY), body, reply]);
  }
  if (opCode !== OP_MSG) throw new Error('unsupported opCode ' + opCode);
  const flagBits = msg.readUInt32LE(16);
  const end = msg.length - (flagBits & 1 ? 4 : 0); // checksumPresent: 4 trailing bytes
  let pos = 20, cmd = null;
  const sequences = {};
  while (pos < end) {
    const kind = msg[pos++];
    if (kind === 0) {
      cmd = decode(msg.subarray(pos, pos + msg.readInt32LE(pos)));
      pos += msg.readInt32LE(pos);
    } else { // kind 1: size, identifier, documents
      const sectionEnd = pos + msg.readInt32LE(pos);
      const nameEnd = msg.indexOf(0, pos + 4);
      const docs = (sequences[msg.toString('utf8', pos + 4, nameEnd)] = []);
      for (pos = nameEnd + 1; pos < sectionEnd; pos += msg.readInt32LE(pos)) {
        docs.push(decode(msg.subarray(pos, pos + msg.readInt32LE(pos))));
      }
    }
  }
  const reply = encode(runCommand({ ...cmd, ...sequences }, conn));
  if (flagBits & 2) return null; // moreToCome: the client expects no reply
  const prefix = Buffer.alloc(5); // flagBits 0, section kind 0
  return Buffer.concat([header(16 + 5 + reply.length, requestId, OP_MSG), prefix, reply]);
}

const server = net.createServer((socket) => {
  const conn = { id: ++lastConnectionId };
  let pending = Buffer.alloc(0);
  socket.on('data', (chunk) => {
    pending = Buffer.concat([pending, chunk]);
    while (pending.length >= 4 && pending.length >= pending.readInt32LE(0)) {
      const length = pending.readInt32LE(0);
      const msg = pending.subarray(0, length);
      pending = pending.subarray(length);
      try {
        const reply = handleMessage(msg, conn);
        if (reply) socket.write(reply);
      } catch (e) {
        console.error('mongo stub: bad message:', e);
        socket.destroy();
        return;
      }
    }
  });
  socket.on('error', () => {});
});

const port = Number(process.argv[2] || 27017);
server.listen(port, '127.0.0.1', () => console.log(`mongo stub listening on 127.0.0.1:${port}`));
